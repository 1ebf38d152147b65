/*
 * Presents a purchase prompt for one product type, which decides whether the later button shows
 * and seeds the bound view model. The buttons open the purchase page, open the exclusive code
 * page, or go back.
 */
using LotteryBox.Enums;
using LotteryBox.IAP.ViewModels;
using LotteryBox.Rules;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReadyToPurchasePage : ContentPage
	{
		public ReadyToPurchasePage(IAPProductType iAPProductType)
		{
			InitializeComponent();
            // The later button appears only for the Settings type.
            btn_later.IsVisible = iAPProductType == IAPProductType.Settings;   
            BindingContext = new ViewModels.ReadyToPurchasePageViewModel(iAPProductType);
		}

        async void OnButtonClicked(object sender, System.EventArgs e)
        {
            // Both static settings are written before IAPPage is constructed, so they are already
            // in place when it is created.
            PasswordSharedViewModel.Instance.Mode = EPasswordMode.Setup;
            DataRulesHelper.IapSuccessAccess = true;
            await Navigation.PushAsync(new IAPPage());
        }

        async void OnExclusiveCodeClicked(object sender, System.EventArgs e) => await Navigation.PushAsync(new ExclusiveCodePage());

        async void OnLaterClicked(object sender, System.EventArgs e) => await Navigation.PopAsync();
	}
}
