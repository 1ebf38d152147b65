/*
 * Holds the bindable state of a page that lists custom range pools: the pool collection, an
 * empty-result flag and a message. Each setter raises change notification through SetProperty. The
 * empty constructor leaves all three at their defaults, null or false.
 */
using Xamarin.Forms;

using LotteryBox.Models;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class CustomRangesPageViewModel : ViewModelBase
    {
        private bool _NoDataFound;
        private string _Message;
        private ObservableRangeCollection<IPoolItemDetail> _CustomRangeBag;

        public ObservableRangeCollection<IPoolItemDetail> CustomRangeBag
        {
            set { SetProperty(ref _CustomRangeBag, value); }
        }

        public bool NoDataFound
        {
            set { SetProperty(ref _NoDataFound, value); }
        }

        public string Message
        {
            set { SetProperty(ref _Message, value); }
        }

        public CustomRangesPageViewModel()
        {
        }

    }
}
