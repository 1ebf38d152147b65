/*
 * Holds the in-app product being bought and the navigation, both passed to the constructor, plus a
 * write-only message and purchase-done flag.
 */
using Plugin.InAppBilling;
using LotteryBox.IAP;
using Xamarin.Forms;
using LotteryBox.Helpers;
using Xamarin.Essentials;

namespace LotteryBox.ViewModels {
    public class IAPProgressPageViewModel : ViewModelBase {

        bool _DidPurchase;
        string _Message;
        Xamarin.Forms.INavigation _Navigation;
        InAppProduct _SelectedProduct;

        public InAppProduct SelectedProduct { set => _SelectedProduct = value; }
        public string Message { set => _Message = value; }
        public bool DidPurchase { set => _DidPurchase = value; }

        public IAPProgressPageViewModel(InAppProduct selectedProduct, Xamarin.Forms.INavigation navigation) {
            _SelectedProduct = selectedProduct;
            _Navigation = navigation;
        }
    }
}
