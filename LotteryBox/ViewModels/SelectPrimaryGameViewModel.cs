/*
 * Holds state for a game-selection view: a collection of PrimaryGameItem entries, a flag for when
 * no records exist, and the INavigation passed to the constructor; no code here loads items or
 * navigates.
 */
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using FormsToolkit;
using LotteryBox.ViewModels;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class SelectPrimaryGameViewModel : ViewModelBase
    {
        #region Properties
        Xamarin.Forms.INavigation _Navigation;

        /// <summary>
        /// Initialized inline so bindings see an empty, non-null collection before any items are
        /// added.
        /// </summary>
        ObservableRangeCollection<PrimaryGameItem> _GameBag = new ObservableRangeCollection<PrimaryGameItem>();
        public ObservableRangeCollection<PrimaryGameItem> GameBag
        {
            get => _GameBag;
            set
            {
                _GameBag = value;
            }
        }

        bool _NoRecordsFound;
        public bool NoRecordsFound
        {
            get => _NoRecordsFound;
            set
            {
                _NoRecordsFound = value;
                // Raising the change lets views bound to NoRecordsFound refresh whenever the flag
                // is set.
                RaisePropertyChanged(nameof(NoRecordsFound));
            }
        }
        #endregion

        #region Constructor
        public SelectPrimaryGameViewModel(Xamarin.Forms.INavigation navigation)
        {
            _Navigation = navigation;
        }
        #endregion    
    }
}
