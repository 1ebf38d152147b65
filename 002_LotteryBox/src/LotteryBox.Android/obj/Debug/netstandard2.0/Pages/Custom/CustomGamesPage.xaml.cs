using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomGamesPage : ContentPage
    {
        public CustomGamesPage()
        {
            InitializeComponent();
        }

        public void EditGame(CustomGameItem game)
        {

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }

}
