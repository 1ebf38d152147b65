using LotteryBox.Pages.Spin;
using LotteryBox.Services;
using LotteryBox.Translations;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using LotteryBox.Pages.Tickets;

namespace LotteryBox.Pages
{
    public partial class ShuffleSettingsPage : ContentPage
    {
        public ShuffleSettingsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
