/*
 * Restores earlier purchases: tapping the button collects the titles of the helper's products and
 * passes them to the view model's restore call. The boolean result picks either a restored message
 * or a nothing-found message.
 */
using System;
using System.Linq;
using LotteryBox.IAP.ViewModels;
using LotteryBox.Rules;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreIAPPage : ContentPage
    {
        public RestoreIAPPage()
        {
            InitializeComponent();
            BindingContext = new ViewModels.RestorePurchasesViewModel();
        }

        public async void OnButtonClicked(object sender, EventArgs e)
        {
            // The cast relies on the binding context still being the RestorePurchasesViewModel set
            // in the constructor.
            var viewModel = (ViewModels.RestorePurchasesViewModel)BindingContext;
            var products = new Helpers.InAppPurchaseHelper().Products.Select(p => p.Title).ToList();
            viewModel.Message = await viewModel.RestoreAsync(products) ? LotteryBox.Resources.AppResources.PurchasesRestored : LotteryBox.Resources.AppResources.NoPurchasesFound;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
