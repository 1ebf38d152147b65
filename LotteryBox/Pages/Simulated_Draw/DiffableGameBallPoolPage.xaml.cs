/*
 * Lets the user draw balls for a game and save the drawn numbers as a pool. The constructor gives
 * the view model the game, its rule and the current purchase, then starts setting up the ball pool
 * without waiting for it. Save either shows which part of the draw is missing or stores the
 * numbers and returns to the root page.
 */
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Data.Repositories;
using LotteryBox.Helpers;
using LotteryBox.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.Pages
{
    public partial class DiffableGameBallPoolPage : ContentPage
    {
        public DiffableGameBallPoolPage(GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
        {
            InitializeComponent();
            BindingContext = new DiffableGameBallPoolPageViewModel(Navigation)
            {
                GameInformation = gameInfo, GameRule = gameRule, CurrentGame = currentGame, CombinationType = combinationType,
                IsAddToCustomPool = isAddToCustomPool, SelectedPoolItemDetail = selectedPoolItemDetail
            };
            // Not awaited, so the page can show before the pool is ready.
            ViewModel.InitializeGameBallsPoolAsync(currentGame);
        }

        /// <summary>The results page of the game's draw, as the iOS renderer opens it</summary>
        public DiffableGameBallPoolPage(Purchase currentGame)
            : this(GameInfoManager.CurrentGameInfo, GameInfoManager.CurrentGameRule, currentGame, CombinationType.Combination, false, null)
        {
        }

        DiffableGameBallPoolPageViewModel ViewModel => (DiffableGameBallPoolPageViewModel)BindingContext;

        private async void SaveButton_Clicked(object sender, EventArgs e)
        {
            if (!ViewModel.CheckIfAllBallsPicked())
            {
                // The flags are checked from the last index to the first, and each match
                // overwrites the message. So index 0 (nothing drawn) wins over index 1 (too few
                // numbers), which wins over index 2 (no PowerBall). For example, {false, true,
                // true} gives the "draw all numbers" message.
                var missing = await ViewModel.CheckIfGameBallAreEmptyAsync(ViewModel.CurrentGame, false);
                var message = string.Empty;
                if (missing[2])
                    message = "No PowerBall was drawn";
                if (missing[1])
                    message = $"Please draw all {ViewModel.GameInformation.MinimumNumberOfBallsPerSpin} numbers";
                if (missing[0])
                    message = "Please draw the balls first";
                await DisplayAlert("Ball Pick Error", message, "Dismiss");
                return;
            }

            // The drawn balls become a collection of the game
            new AppDataRepository(App.CurrentSqliteConnection).SavePool(new PoolItemDetail
            {
                PoolName = "Simulated Draw",
                PoolNumber = string.Join(",", ViewModel.ShuffledBalls.Select(b => b.Number)),
                PurchaseId = ViewModel.CurrentGame?.Id ?? 0
            }, true, ViewModel.IsAddToCustomPool);
            // Runs only after the save call returns. The pool's numbers are the shuffled balls in
            // draw order, for example "3,17,42", and PurchaseId falls back to 0 when there is no
            // current game.
            await Navigation.PopToRootAsync();
        }
    }
}
