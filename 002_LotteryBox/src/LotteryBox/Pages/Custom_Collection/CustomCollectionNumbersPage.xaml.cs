using Behaviors;
using FormsToolkit;
using ImageCircle.Forms.Plugin.Abstractions;
using LotteryBox.Core;
using LotteryBox.Data.Models;
using LotteryBox.Data.Repositories;
using LotteryBox.Enums;
using LotteryBox.Fakes;
using LotteryBox.Models;
using System;
using System.Threading.Tasks;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LotteryBox.Pages {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CustomCollectionNumbersPage : ContentPage
	{
		public CustomCollectionNumbersPage (CustomCollectionItem customCollectionItem, GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
		{
			InitializeComponent ();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		async void OnCombinationSaved(object sender, object e)
		{
			await Navigation.PopToRootAsync();

			if (Device.RuntimePlatform == Device.Android)
			{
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
