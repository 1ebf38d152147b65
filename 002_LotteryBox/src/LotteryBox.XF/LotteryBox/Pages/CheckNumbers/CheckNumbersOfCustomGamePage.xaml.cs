using LotteryBox.Data.Models;
using LotteryBox.Logic.Games;
using LotteryBox.Messages;
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckNumbersOfCustomGamePage : ContentPage
    {
        public CheckNumbersOfCustomGamePage(PurchaseItem purchaseItem, PoolItemDetail pool)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
