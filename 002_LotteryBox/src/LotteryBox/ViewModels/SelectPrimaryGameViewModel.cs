using LotteryBox.Models;
using Xamarin.Forms;
using Ace;
using Xamarin.Essentials;
using FormsToolkit;
using LotteryBox.ViewModels;
using Plugin.InAppBilling;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class SelectPrimaryGameViewModel : ViewModelBase
    {
        #region Properties
        Xamarin.Forms.INavigation _Navigation;

        ObservableRangeCollection<PrimaryGameItem> _GameBag = new ObservableRangeCollection<PrimaryGameItem>();
        public ObservableRangeCollection<PrimaryGameItem> GameBag
        {
            set
            {
                _GameBag = value;
            }
        }

        bool _NoRecordsFound;
        public bool NoRecordsFound
        {
            set
            {
                _NoRecordsFound = value;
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
