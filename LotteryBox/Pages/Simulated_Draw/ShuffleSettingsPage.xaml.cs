/*
 * Shows shuffle settings, backed by a ShuffleSettingsPageViewModel.
 */
using LotteryBox.Services;
using LotteryBox.Translations;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages
{
    public partial class ShuffleSettingsPage : ContentPage
    {
        public ShuffleSettingsPage()
        {
            InitializeComponent();
            // The view model is created once per page instance, so its state survives when the
            // page reappears.
            BindingContext = new ShuffleSettingsPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
