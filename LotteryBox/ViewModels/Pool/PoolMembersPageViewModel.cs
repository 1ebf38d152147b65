/*
 * Holds the state for a page that lists a pool's members: a collection of ContactItem entries, the
 * selected pool, an empty-list flag, a flag for showing controls, a count label and a message.
 * Each of these reaches bindings through a setter that raises a change notice only when the value
 * differs.
 */
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class PoolMembersPageViewModel : ViewModelBase
    {
        IPoolItemDetail _SelectedPoolItemDetail;
        bool _HasNoElements;
        string _CollectionCount;
        bool _IsShowControls;

        ObservableRangeCollection<ContactItem> _MembersBag;
        string _Message;
        string _PoolCombinations;
        /// <summary>
        /// Nullable, so "no count given" is kept apart from a count of zero.
        /// </summary>
        int? _CombinationCount;

        #region Properties

        public string PoolCombinations
        {
            set
            {
            }
        }

        public int? CombinationCount
        {
            set
            {
            }
        }

        #endregion Properties


        #region Bindables

        public ObservableRangeCollection<ContactItem> MembersBag
        {
            set
            {
                // Compares references, so swapping in a new collection raises a notice, while
                // adding to or removing from the same collection does not raise a notice here.
                if (_MembersBag == value) return;
                _MembersBag = value;
                OnPropertyChanged(nameof(MembersBag));
            }
        }

        public IPoolItemDetail SelectedPoolItemDetail
        {
            set
            {
                if (_SelectedPoolItemDetail == value) return;
                _SelectedPoolItemDetail = value;
                OnPropertyChanged(nameof(SelectedPoolItemDetail));
            }
        }

        /// <summary>
        /// Nothing in this class works this flag out from MembersBag, so whoever sets it must keep
        /// it in step with the collection.
        /// </summary>
        public bool HasNoElements
        {
            set
            {
                if (_HasNoElements == value) return;
                _HasNoElements = value;
                OnPropertyChanged(nameof(HasNoElements));
            }
        }

        public bool IsShowControls
        {
            set
            {
                if (_IsShowControls == value) return;
                _IsShowControls = value;
                OnPropertyChanged(nameof(IsShowControls));
            }
        }

        public string CollectionCount
        {
            set
            {
                if (_CollectionCount == value) return;
                _CollectionCount = value;
                OnPropertyChanged(nameof(CollectionCount));
            }
        }

        public string Message
        {
            set
            {
                if (value == _Message) return;
                _Message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
        #endregion Bindables

        #region Constructors

        /// <summary>
        /// The nullable count lets callers pass null when they have no combination count.
        /// </summary>
        public PoolMembersPageViewModel(IPoolItemDetail pool, string combinations, int? combinationCount)
        {

        }

        #endregion Constructors
    }
}
