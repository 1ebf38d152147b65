/*
 * Main Powerball check page, bound to the given purchase or to a new Powerball purchase. Its
 * buttons push the auto-check, bet bucket, favorites, statistics and share pages. The custom-game
 * button loads a custom game pool from the database and opens the pool check page for it.
 */
using System;
using LotteryBox.Data.Models;
using LotteryBox.ViewModels;
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Enums;
using LotteryBox.Data.Enums;
using LotteryBox.Extensions;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckNumbersPage : ContentPage
    {

        public CheckNumbersPage(object purchaseItem = null)
        {
            InitializeComponent();
            // The parameter is typed object, so null or anything that is not a PurchaseItem falls
            // back to a new Powerball purchase. The rule is Powerball in every case.
            BindingContext = new CheckNumbersViewModel(purchaseItem as PurchaseItem ?? new PurchaseItem { GameName = Constants.cPowerballName }) { GameRule = CheckNumbersViewModel.PowerballRule() };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void OnChartCleared(object sender, System.EventArgs args)
        {
        }

        void OnAutoCheck(object sender, EventArgs e) => Navigation.PushAsync(new AutoCheckNumbersPage(false));

        void OnBetBucket(object sender, EventArgs e) => Navigation.PushAsync(new BetBucketPage((int)GameType.Powerball));

        void OnFavorites(object sender, EventArgs e) => Navigation.PushAsync(new FavPage());

        /// <summary>
        /// Statistics is pushed as a modal page, unlike the others, so it goes on the modal stack
        /// rather than the navigation stack.
        /// </summary>
        void OnStatistics(object sender, EventArgs e) => Navigation.PushModalAsync(new Statistics());

        void OnShare(object sender, EventArgs e) => Navigation.PushAsync(new ShareGameResultsPage(GameType.Powerball, Constants.cPowerballName));

        /// <summary>Checks the pool of the first custom game that has one</summary>
        async void OnCustomGame(object sender, EventArgs e)
        {
            var (game, pool, combinations) = await App.Database.GetCustomGamePool();
            // With no pool the page only shows an alert and stays where it is, so game and
            // combinations are never read.
            if (pool == null)
            {
                await DisplayAlert(Title, "No custom game has a pool to check", "OK");
                return;
            }

            await Navigation.PushAsync(new CheckNumbersOfCustomGamePage(
                new PurchaseItem { GameName = game.GameName, GameType = game.GameType, CustomGameType = game.CustomGameType, IsCustomGame = true },
                new PoolItemDetail { GameItemName = pool.Name, Name = pool.Name, GameType = pool.GameType, IsCustomGame = true, Combinations = combinations }));
        }
    }
}
