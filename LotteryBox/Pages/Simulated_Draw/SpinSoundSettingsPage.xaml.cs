/*
 * Shows spin sound settings, backed by a SpinSoundSettingsPageViewModel.
 */
using LotteryBox.Services;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using LotteryBox.Translations;

namespace LotteryBox.Pages
{
    public partial class SpinSoundSettingsPage : ContentPage
    {
        public SpinSoundSettingsPage()
        {
            InitializeComponent();
            // Created once in the constructor, so reappearing reuses the same view model.
            BindingContext = new SpinSoundSettingsPageViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
