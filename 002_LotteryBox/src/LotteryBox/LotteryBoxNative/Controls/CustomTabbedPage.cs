using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomTabbedPage : Xamarin.Forms.TabbedPage
    {
        public CustomTabbedPage()
        {
            // The store, restoring purchases and the app's messages, from any tab
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.ViewProductsPage, Command = new Command(() => Navigation.PushAsync(new Pages.ReadyToPurchasePage(Enums.IAPProductType.Gold))) });
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.RestorePurchases, Command = new Command(() => Navigation.PushAsync(new Pages.RestoreIAPPage())) });
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.AppMessages, Command = new Command(() => Navigation.PushAsync(new Pages.Notifications.PushMessagesPage())) });
        }
    }
}
