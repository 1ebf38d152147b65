using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomTabbedPage : Xamarin.Forms.TabbedPage
    {
        public CustomTabbedPage()
        {
            Children.Add(new NavigationPage(new Pages.PoolsPage(false, true)) { Title = "Pools" });
            Children.Add(new NavigationPage(new Pages.CheckNumbersPage()) { Title = "Check Numbers" });
            Children.Add(new NavigationPage(new Pages.History.HistoryPage2()) { Title = "History" });
            Children.Add(new NavigationPage(new Pages.CustomGameCollectionPage()) { Title = "Picks" });
            Children.Add(new NavigationPage(new Pages.SettingsPage()) { Title = "Settings" });
            MessagingCenter.Subscribe<SwitchTabsMessage>(this, SwitchTabsMessage.Name, m => { if (m.TabIndex < Children.Count) CurrentPage = Children[m.TabIndex]; });
        }
    }
}
