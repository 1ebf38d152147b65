/*
 * Lets the user tap balls into a pick and save it as a pool. The constructor publishes the game
 * info through GameInfoManager and binds a view model holding the rule, purchase, combination type
 * and pool target. Taps update the main ball bag, and saving writes the shuffled balls and returns
 * to the root.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Data.Repositories;
using LotteryBox.Enums;
using LotteryBox.Extensions;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganicPickPage : ContentPage
    {
        public OrganicPickPage(GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
        {
            InitializeComponent();
            GameInfoManager.CurrentGameInfo = gameInfo;
            BindingContext = new OrganicPickPageViewModel(Navigation)
            {
                GameRule = gameRule, CurrentGame = currentGame, CombinationType = combinationType,
                IsAddToCustomPool = isAddToCustomPool, SelectedPoolItemDetail = selectedPoolItemDetail, Message = AppResources.WelcomeMessage
            };
        }

        OrganicPickPageViewModel ViewModel => (OrganicPickPageViewModel)BindingContext;

        void OnBallTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.UpdateMainBallBag((CombinationItem)e.Item);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Stores the balls as one pool named Organic Pick, with numbers joined by commas in
        /// shuffled order: balls 5, 12 and 40 give "5,12,40". The purchase id falls back to 0 when
        /// no current game is set.
        /// </summary>
        async void SaveButton_Clicked(object sender, System.EventArgs e)
        {
            // The picked balls become a collection of the game
            new AppDataRepository(App.CurrentSqliteConnection).SavePool(new PoolItemDetail
            {
                PoolName = "Organic Pick",
                PoolNumber = string.Join(",", ViewModel.ShuffledBalls.Select(b => b.Number)),
                PurchaseId = ViewModel.CurrentGame?.Id ?? 0
            }, true, ViewModel.IsAddToCustomPool);
            // Pops to the root rather than back one page, so any pages pushed in between are left
            // too.
            await Navigation.PopToRootAsync();
        }
    }
}
