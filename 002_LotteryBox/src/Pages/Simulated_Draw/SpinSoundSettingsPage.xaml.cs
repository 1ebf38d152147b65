using LotteryBox.Services;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using LotteryBox.Pages.Tickets;
using LotteryBox.Translations;

namespace LotteryBox.Pages
{
    public partial class SpinSoundSettingsPage : ContentPage
    {
        public SpinSoundSettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
