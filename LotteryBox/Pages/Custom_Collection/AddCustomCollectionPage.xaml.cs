/*
 * Page where the user picks what kind of custom collection to add and is sent to the matching
 * editor. OnAppearing sets a translated title and passes each item title through Translate. A tap
 * reads the tapped item's CombinationType and treats anything other than Manual or QuickPicks as
 * QuickDraw. It disables the tapped button briefly and then routes by type. QuickDraw opens the
 * range page modally and listens for its "CustomPoolAdded" message. Manual needs a current game,
 * and QuickPicks opens its own page.
 */
using LotteryBox.Core;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class AddCustomCollectionPage : ContentPage
	{
		protected override void OnAppearing()
		{
			base.OnAppearing();

			this.Title = "Add Custom Collection".Translate();

			foreach(var item in cvCustomCollectionItem.ItemsSource)
			{
				(item as CustomCollectionItem).Title = (item as CustomCollectionItem).Title.Translate();
			}
		}

		public AddCustomCollectionPage(bool isEditMode, CustomCollectionItem customCollectionItem = null)
		{
			InitializeComponent();
			BindingContext = new CreateCustomCollectionViewModel(isEditMode, customCollectionItem);
		}

		async void OnButtonClicked(object sender, EventArgs e)
		{
			CustomCollectionItem customCollectionItem = (CustomCollectionItem)((ImageButton)sender).CommandParameter;
			// The value is converted by round-tripping through its name, so only names that exist
			// in CombinationType convert.
			CombinationType combinationType = XFUtils.EnumFromString<CombinationType>(customCollectionItem.CombinationType.ToString());

			// Any type other than Manual or QuickPicks falls back to QuickDraw, so the default
			// branch below is not reached by these values.
			if (combinationType != CombinationType.Manual && combinationType != CombinationType.QuickPicks)
			{
				combinationType = CombinationType.QuickDraw;
			}

			((ImageButton)sender).IsEnabled = false;
			// StartNew with an async lambda returns a Task<Task>, and awaiting it only waits until
			// the lambda reaches its first await. The switch therefore runs at once, and the
			// button is re-enabled on the main thread about 500 ms later.
			await Task.Factory.StartNew(async () => {
				await Task.Delay(500);
				Device.BeginInvokeOnMainThread(() => {
					((ImageButton)sender).IsEnabled = true;
				});
			});

			switch (combinationType)
			{
				case CombinationType.QuickDraw:
					var cp = new CustomQuickPickRangePage();
					cp.Title = "ADD " + combinationType.ToString() + " COMBINATION";
					await Navigation.PushModalAsync(new NavigationPage(cp));

					MessagingCenter.Unsubscribe<CustomQuickPickRangePage>(this, "CustomPoolAdded");
					// The handler removes this page's "CustomPoolAdded" subscription and then pops
					// the navigation stack.
					MessagingCenterService.Subscribe<CustomQuickPickRangePage>(this, "CustomPoolAdded", async (obj) => {
						MessagingCenter.Unsubscribe<CustomQuickPickRangePage>(this, "CustomPoolAdded");
						await Navigation.PopAsync();
					});
					break;
				// This guarded case must stay above the plain Manual case: with no current game,
				// it shows an alert and does not navigate.
				case CombinationType.Manual when GameInfoManager.CurrentGameInfo == null:
					await DisplayAlert(Title, "Please choose a game", "OK");
					break;
				case CombinationType.Manual:
					await Navigation.PushAsync(new OrganicPickPage(GameInfoManager.CurrentGameInfo, GameInfoManager.CurrentGameRule, GameInfoManager.CurrentGame, combinationType, false, null));
					break;
				case CombinationType.QuickPicks:
					await Navigation.PushAsync(new CombinationQuickPickPage());
					break;
				default:
					break;
			}
		}
	}
}
