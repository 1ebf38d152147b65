/*
 * Lists in-app products from a view model that reloads them each time the page appears, and opens
 * a progress page for the product the user selects.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Data;
using System.Timers;
using LotteryBox.Models;
using LotteryBox.Data.Models;
using LotteryBox.Data.Enums;
using LotteryBox.IAP;
using Device = Xamarin.Forms.Device;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IAPPage : ContentPage
    {
        public IAPPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            BindingContext = new ViewModels.IAPPageViewModel(Navigation);
        }

        void IAPListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is InAppProduct product))
                return;

            // Clearing the selection lets the same product be picked again; it raises ItemSelected
            // once more with a null item, which the type check above turns away.
            IAPListView.SelectedItem = null;
            Navigation.PushAsync(new IAPProgressPage(product));
            return;
        }

        void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            else
                ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            (BindingContext as ViewModels.IAPPageViewModel)?.LoadProducts();
        }
    }
}
