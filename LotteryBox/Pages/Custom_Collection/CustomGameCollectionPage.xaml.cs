/*
 * Hub page for custom game collections. Each appearance builds a repository on
 * App.CurrentSqliteConnection and has the view model load the games, so the list reloads whenever
 * the page returns to view. Editing an item looks up its purchase from the item's pool and opens
 * CustomCollectionNumbersPage. Both swipe actions save the item's pool through SavePool. The
 * remaining buttons open the add, Daily Derby, custom games and simulated draw pages.
 */
using LotteryBox.Core;
using LotteryBox.Data.Models;
using LotteryBox.Data.Repositories;
using LotteryBox.Enums;
using LotteryBox.Fakes;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CustomGameCollectionPage : ContentPage
	{
		public CustomGameCollectionPage ()
		{
			InitializeComponent ();
			BindingContext = new CustomGameCollectionPageViewModel(Navigation);
		}

		CustomGameCollectionPageViewModel ViewModel => (CustomGameCollectionPageViewModel)BindingContext;

		protected override void OnAppearing()
		{
			base.OnAppearing();
			AppDataRepository _appDataRepository = new AppDataRepository(App.CurrentSqliteConnection);
			ViewModel.LoadGames(_appDataRepository);
		}

		async void OnEditCustomCollectionItemClicked(object sender, object e)
		{
			// The item is read from the BindingContext of the button's parent, so the button must
			// stay a direct child of the element bound to the CustomCollectionItem.
			CustomCollectionItem customCollectionItem = (CustomCollectionItem)((Button)sender).Parent.BindingContext;

			customCollectionItem.IsBusy = true;

			// This Purchase carries only the pool's PurchaseId, Date and Time, and is used solely
			// as the argument to GetCurrentGame.
			Purchase purchase = new Purchase();
			purchase.Id = customCollectionItem.pool.PurchaseId;
			purchase.Date = customCollectionItem.pool.Date;
			purchase.Time = customCollectionItem.pool.Time;

			AppDataRepository appDataRepository = new AppDataRepository(App.CurrentSqliteConnection);
			Purchase currentGame = appDataRepository.GetCurrentGame(purchase);

			// The type is converted through its name, so only names that exist in CombinationType
			// convert.
			CombinationType combinationType = XFUtils.EnumFromString<CombinationType>(customCollectionItem.CombinationType.ToString());
			IPoolItemDetail selectedPoolItemDetail = customCollectionItem.pool;

			customCollectionItem.IsBusy = false;
			await Navigation.PushAsync(new CustomCollectionNumbersPage(customCollectionItem, GameInfoManager.CurrentGameInfo, GameInfoManager.CurrentGameRule, currentGame, combinationType, false, selectedPoolItemDetail));
		}

		void OnSaveSwipeInvoked(object sender, EventArgs args)
		{
			CustomCollectionItem customCollectionItem = (CustomCollectionItem)((SwipeItem)sender).CommandParameter;

			AppDataRepository _appDataRepository = new AppDataRepository(App.CurrentSqliteConnection);

			// The save runs synchronously on the UI thread with the pool as it currently stands.
			_appDataRepository.SavePool(customCollectionItem.pool);
		}

		void OnRefreshSwipeInvoked(object sender, EventArgs args)
		{
			// The handler returns at once; the background task only queues the save onto the main
			// thread, where it runs as in OnSaveSwipeInvoked.
			Task.Factory.StartNew(async () => {
				Device.BeginInvokeOnMainThread(() => {

					CustomCollectionItem customCollectionItem = (CustomCollectionItem)((SwipeItem)sender).CommandParameter;
					AppDataRepository _appDataRepository = new AppDataRepository(App.CurrentSqliteConnection);

					_appDataRepository.SavePool(customCollectionItem.pool);
				});
			});
		}

		async void OnAddClicked(object sender, EventArgs args)
		{
			await Navigation.PushAsync(new AddCustomCollectionPage(false));
		}

		async void OnDailyDerbyClicked(object sender, EventArgs args)
		{
			await Navigation.PushAsync(new AddDailyDerbyPage(GameInfoManager.CurrentGame, CombinationType.BallBoxCombination));
		}

		async void OnCustomGamesClicked(object sender, EventArgs args)
		{
			// The modal page is wrapped in a NavigationPage so it gets its own navigation stack.
			await Navigation.PushModalAsync(new NavigationPage(new Custom.CustomGamesPage()));
		}

		async void OnSimulatedDrawClicked(object sender, EventArgs args)
		{
			await Navigation.PushAsync(new DiffableGameBallPoolPage(GameInfoManager.CurrentGameInfo, GameInfoManager.CurrentGameRule, GameInfoManager.CurrentGame, CombinationType.Combination, false, null));
		}
	}
}
