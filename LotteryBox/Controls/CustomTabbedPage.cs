/*
 * Builds a tabbed page of six tabs, each a NavigationPage wrapping its start page, and adds three
 * toolbar items that push the store, restore-purchases and messages pages. Two MessagingCenter
 * subscriptions let other code switch tabs by index or swap the current tab's top page for the
 * settings purchase page.
 */
using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomTabbedPage : Xamarin.Forms.TabbedPage
    {
        public CustomTabbedPage()
        {
            // Tabs are indexed in Add order, so SwitchTabsMessage index 0 is Pools and 5 is
            // Settings.
            Children.Add(new NavigationPage(new Pages.PoolsPage(false, true)) { Title = "Pools" });
            Children.Add(new NavigationPage(new Pages.Results.PastResultsPage()) { Title = "Results" });
            Children.Add(new NavigationPage(new Pages.CheckNumbersPage()) { Title = "Check Numbers" });
            Children.Add(new NavigationPage(new Pages.History.HistoryPage()) { Title = "History" });
            Children.Add(new NavigationPage(new Pages.CustomGameCollectionPage()) { Title = "Picks" });
            Children.Add(new NavigationPage(new Pages.SettingsPage()) { Title = "Settings" });
            // An index of Children.Count or more (here 6 or more) leaves the current tab
            // unchanged.
            MessagingCenter.Subscribe<SwitchTabsMessage>(this, SwitchTabsMessage.Name, m => { if (m.TabIndex < Children.Count) CurrentPage = Children[m.TabIndex]; });
            // Notifications that the user hasn't paid for: the purchase offer for settings takes the page's place
            MessagingCenter.Subscribe<App, bool>(this, "NotificationsV3", async (app, unpaid) =>
            {
                // The top page is captured before the push and then removed beneath the purchase
                // page, so going back skips it.
                var page = CurrentPage.Navigation.NavigationStack.Last();
                await CurrentPage.Navigation.PushAsync(new Pages.ReadyToPurchasePage(Enums.IAPProductType.Settings));
                CurrentPage.Navigation.RemovePage(page);
            });
            // The store, restoring purchases and the app's messages, from any tab
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.ViewProductsPage, Command = new Command(() => Navigation.PushAsync(new Pages.ReadyToPurchasePage(Enums.IAPProductType.Gold))) });
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.RestorePurchases, Command = new Command(() => Navigation.PushAsync(new Pages.RestoreIAPPage())) });
            ToolbarItems.Add(new ToolbarItem { Text = LotteryBox.Resources.AppResources.AppMessages, Command = new Command(() => Navigation.PushAsync(new Pages.Notifications.PushMessagesPage())) });
        }
    }
}
