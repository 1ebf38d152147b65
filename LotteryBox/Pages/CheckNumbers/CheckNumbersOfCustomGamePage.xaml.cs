/*
 * Checks a custom game's pool against six drawn numbers that the user types in. The constructor
 * titles the page with the game and pool names and binds a view model with an empty matching bag.
 * Each check clears earlier results and then matches the six ball fields.
 */
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System.Collections.ObjectModel;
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
            Title = $"{purchaseItem.GameName}: {pool.PoolName}";
            BindingContext = new CheckNumbersOfCustomGameViewModel(purchaseItem, pool) { MatchingNumbersLineItemBag = new ObservableCollection<HistoryItem>() };
        }

        /// <summary>Checks the pool's combinations against the numbers drawn</summary>
        void OnCheck(object sender, System.EventArgs e)
        {
            var viewModel = (CheckNumbersOfCustomGameViewModel)BindingContext;
            // Clearing first keeps matches from a previous check out of this one.
            viewModel.Clear();
            viewModel.AddToMatchingNumbers_Lotto6(Ball1.Text, Ball2.Text, Ball3.Text, Ball4.Text, Ball5.Text, Ball6.Text);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
