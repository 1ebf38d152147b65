/*
 * Shows an overview bound to a view model over the pool history database, reloading that view
 * model each time the page appears.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Models;
using LotteryBox.Database;
using LotteryBox.ViewModels;
using SQLite;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class OverviewPage : ContentPage
    {

        public OverviewPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            BindingContext = new OverviewPageVM(PoolHistoryDatabase.Instance);
        }

        void Vetlist_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Tapping clears the selection at once, so rows act as taps and never stay
            // highlighted; a null item is ignored.
            if (e.Item == null)
                return;
            else
                ((ListView)sender).SelectedItem = null;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ThemeHelpers.SetBackgroundColor(this);
            // The theme background is set before Load is awaited, so the color changes before any
            // data arrives.
            await ((OverviewPageVM)BindingContext).Load();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
