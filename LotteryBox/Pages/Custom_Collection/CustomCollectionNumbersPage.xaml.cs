/*
 * Page for editing the numbers of one custom collection item through a
 * CustomCollectionNumbersPageViewModel that is given the item and this page's Navigation. Add and
 * remove taps forward a CombinationItem to the view model. After a save, the page pops to the root
 * and then sends "RefreshSelectedCustomPool" and "RefreshNumbersShown" from the main thread.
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
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CustomCollectionNumbersPage : ContentPage
	{
		public CustomCollectionNumbersPage (CustomCollectionItem customCollectionItem, GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
		{
			InitializeComponent ();
			BindingContext = new CustomCollectionNumbersPageViewModel(customCollectionItem, Navigation);
		}

		CustomCollectionNumbersPageViewModel ViewModel => (CustomCollectionNumbersPageViewModel)BindingContext;

		void OnAddClicked(object sender, EventArgs e)
		{
			// The entry text is passed as the ball number without checks, and the entry is cleared
			// afterwards.
			ViewModel.UpdateBag(new CombinationItem { BallNumber = NumbersEntry.Text });
			NumbersEntry.Text = null;
		}

		void OnRemoveClicked(object sender, EventArgs e)
		{
			// Each remove button's BindingContext is the CombinationItem of its row.
			ViewModel.RemoveBall((CombinationItem)((Button)sender).BindingContext);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		async void OnCombinationSaved(object sender, object e)
		{
			// The messages below go out only after the pop to the root has been awaited.
			await Navigation.PopToRootAsync();

			if (Device.RuntimePlatform == Device.Android)
			{
				// On Android the refresh messages go out 1.5 seconds after the pop. Elsewhere
				// Task.Delay(0) is already complete, so they are queued at once.
				await Task.Delay(1500);
			}
			else
			{
				await Task.Delay(0);
			}

			Device.BeginInvokeOnMainThread(() => {
				MessagingCenterService.Send<CustomCollectionNumbersPage>(this, "RefreshSelectedCustomPool");
				MessagingCenterService.Send<CustomCollectionNumbersPage>(this, "RefreshNumbersShown");
			});
		}
	}
}
