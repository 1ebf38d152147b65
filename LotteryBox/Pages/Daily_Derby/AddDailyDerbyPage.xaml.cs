/*
 * Page for building one Daily Derby combination and saving it as a pool. OnAppearing shows a
 * prompt that depends on the view model's state. It fills up to three number buttons from the
 * comma-separated PoolNumber of checked pool items and binds cvpPy3GamesPicker to Pick3Games. On
 * add, it checks for a valid derby game and a chosen first number. About 150 ms later, on the main
 * thread, it loads the game's rule and info, calculates the combination from the view model's
 * Previews and stores the result as a PoolItemDetail. It then pops to the root and sends
 * "RefreshSelectedCustomPool" and "RefreshCombinations".
 */
using LotteryBox.Core;
using LotteryBox.Data.Models;
using LotteryBox.Data.Repositories;
using LotteryBox.Enums;
using LotteryBox.Fakes;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LotteryBox.Main.GeneralSira;
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AddDailyDerbyPage : ContentPage
	{
		/// <summary>
		/// Copies of the constructor arguments; currentGame, combinationType and isAddToCustomPool
		/// are read later by the add handler.
		/// </summary>
		Purchase currentGame;
		CombinationType combinationType;
		bool isAddToCustomPool;
		IPoolItemDetail pool;

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// An invalid derby game takes priority: the prompt asks for a derby number, and the
			// buttons and picker are left unchanged.
			if (!DailyDerbyViewModel.CurrentGameValid)
			{
				Disured.Text = "Please choose Daily Derby no. to proceed.";
				Disured.IsVisible = ControlErrorDailyDerby.IsVisible = true;
			}
			else if (DailyDerbyViewModel.Game != null)
			{
				Disured.Text = "Please choose 3 numbers to proceed";
				Disured.IsVisible = ControlErrorDailyDerby.IsVisible = true;
				Title = "ADD DAILY DERBY COMBINATION";

				// With no derby number chosen (0 or null), the counter is reset to 3. Otherwise it
				// keeps whatever value earlier appearances left.
				if (DailyDerbyViewModel.CurrentDerbyNo == 0 || DailyDerbyViewModel.CurrentDerbyNo == null)
				{
					try
					{
						btnFirstNumberClickCounter = 3;
					}
					catch { }
				}

				foreach (var item in cvItems.ItemsSource)
				{
					// All three buttons are hidden again for every item visited, before that item
					// is checked.
					BtnFirstNumber.IsVisible = BtnSecondNumber.IsVisible = BtnThirdNumber.IsVisible = false;

					PoolItemDetail poolItemDetail = (PoolItemDetail)item;
					if (poolItemDetail.IsPoolButtonChecked == true)
					{
						btnFirstNumberClickCounter--;
						// Each try reads one comma-separated part; a missing part throws, and the
						// catch leaves that button hidden. For example, PoolNumber "4,7" shows 4
						// and 7, and the third button stays hidden.
						try { BtnFirstNumber.Text = poolItemDetail.PoolNumber.Split(new char[] { ',' })[0]; BtnFirstNumber.IsVisible = true; } catch {; }
						try { BtnSecondNumber.Text = poolItemDetail.PoolNumber.Split(new char[] { ',' })[1]; BtnSecondNumber.IsVisible = true; } catch {; }
						try { BtnThirdNumber.Text = poolItemDetail.PoolNumber.Split(new char[] { ',' })[2]; BtnThirdNumber.IsVisible = true; } catch {; }
					}

					// Each checked item lowers the counter, so starting from 3 the loop stops
					// after the third checked item.
					if (btnFirstNumberClickCounter <= 0) { break; }
				}

				cvpPy3GamesPicker.ItemsSource = DailyDerbyViewModel.Pick3Games;
			}
		}

		public AddDailyDerbyPage(Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool = false, IPoolItemDetail pool = null)
		{
			InitializeComponent();

			this.currentGame = currentGame;
			this.combinationType = combinationType;

			this.isAddToCustomPool = isAddToCustomPool;
			this.pool = pool;
			BindingContext = new AddDailyDerbyPageViewModel(Navigation, currentGame, combinationType, isAddToCustomPool, pool);
		}

		AddDailyDerbyPageViewModel DailyDerbyViewModel => (AddDailyDerbyPageViewModel)BindingContext;

		async void OnAddCombinationClicked(object sender, EventArgs args)
		{
			try
			{
				if (DailyDerbyViewModel.CurrentGameValid == false)
				{
					await DisplayAlert("Notice:", "A valid Derby game is required. (eg. D1, D2, D3, D4, D5).", "OK");
					return;
				}

				// A first-number button still showing "0" is taken to mean no numbers have been
				// selected.
				if (BtnFirstNumber.Text == "0")
				{
					await DisplayAlert("Notice:", "Please select three numbers.", "OK");
					return;
				}

				// This task is not awaited. Exceptions thrown inside it are not caught by the
				// surrounding try, which only covers the checks and the scheduling.
				Task.Factory.StartNew(async () =>
				{
					await Task.Delay(150);

					Device.BeginInvokeOnMainThread(() =>
					{
						AppDataRepository appDataRepository = new AppDataRepository(App.CurrentSqliteConnection);

						// The rule and info are both looked up by currentGame.GameNo;
						// gameRule.SizeOfBet feeds the calculation, and gameInfo.GameName feeds
						// the pool name.
						GameRule gameRule = appDataRepository.GetGameRule(currentGame.GameNo);
						GameInfo gameInfo = appDataRepository.GetGameInfo(currentGame.GameNo);
						// Spaces are stripped from Previews before it is passed to the calculation
						// along with the combination type, bet size and game.
						var combinations = mCalculation.CalculateResult(combinationType, gameRule.SizeOfBet, currentGame, DailyDerbyViewModel.Previews.Replace(" ", ""));

						CustomCollectionItem customCollectionItem = new CustomCollectionItem();
						// The new pool takes its numbers, cost, win figures and OutValue1 to
						// OutValue7 from the calculation result, and is tied to the purchase
						// through currentGame.Id.
						customCollectionItem.pool = new PoolItemDetail()
						{
							PoolName = "COMBINATION FOR " + " TO " + gameInfo.GameName,
							GameType = G.StrLottery,
							PoolNumber = combinations.DrawNumbers,
							PoolNumberType = (NumberType)PickType_Day + 33,
							PoolBallsCombination = 1,

							BoxCost = combinations.TotalCost,
							PurchaseTime = DateTime.Now,
							MaximumDrawTime = 10,
							TotalWinFrequency = (int)combinations.AmountToWin,
							TotalWinAmount = combinations.TotalWinAmountDraw,

							PurchaseId = currentGame.Id,
							OutValue1 = combinations.OutValue1,
							OutValue2 = combinations.OutValue2,
							OutValue3 = combinations.OutValue3,
							OutValue4 = combinations.OutValue4,
							OutValue5 = combinations.OutValue5,
							OutValue6 = combinations.OutValue6,
							OutValue7 = combinations.OutValue7,
						};
						// The item is always tagged BallBoxCombination, whatever combinationType
						// the page was given.
						customCollectionItem.CombinationType = CombinationType.BallBoxCombination;

						appDataRepository.SavePool(customCollectionItem.pool, true, isAddToCustomPool);

						// The pop is not awaited, so the refresh message below is sent while the
						// navigation is still in progress.
						Navigation.PopToRootAsync();
						// A new CustomGameCollectionPage instance serves only as the sender of the
						// message.
						MessagingCenter.Send<CustomGameCollectionPage>(new CustomGameCollectionPage(), "RefreshSelectedCustomPool");

						// "RefreshCombinations" follows 1.5 seconds later on Android, and at once
						// on other platforms; both routes send it from the main thread.
						if (Device.RuntimePlatform == Device.Android) { Task.Factory.StartNew(async () => { await Task.Delay(1500); Device.BeginInvokeOnMainThread(() => MessagingCenter.Send<CustomGameCollectionPage>(new CustomGameCollectionPage(), "RefreshCombinations")); }); }
						else { Task.Factory.StartNew(async () => { await Task.Delay(0); Device.BeginInvokeOnMainThread(() => MessagingCenter.Send<CustomGameCollectionPage>(new CustomGameCollectionPage(), "RefreshCombinations")); }); }
					});
				});
            }
            catch (Exception ex)
            {
				this.DisplayAlert(@"Alert", ex.Message, @"OK");
			}
		}

		/// <summary>
		/// Counts how many more checked pool items OnAppearing may read into the number buttons; it
		/// starts at 3.
		/// </summary>
		int btnFirstNumberClickCounter = 3;
	}
}
