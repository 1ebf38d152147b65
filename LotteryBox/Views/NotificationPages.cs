using LotteryBox.Controls;
using Xamarin.Forms;

// The pages that a tapped notification opens (the iOS head's UserNotificationCenterDelegate). This version of
// the app has no promotions, number pickers or sign-in of its own: each page names what it was opened for.
namespace LotteryBox.Views
{
    public class PromotionsMenu : ContentPage
    {
        public PromotionsMenu(string id) { Title = id; }
    }

    public class PowerballPickerPage : ContentPage
    {
        public PowerballPickerPage(string id, int index) { Title = id; }
    }

    public class LoginNavigationPage : NavigationPage
    {
        public LoginNavigationPage() : base(new ContentPage()) { }
    }
}

namespace LotteryBox.Views.NavigationItems
{
    /// <summary>The app's menu, its tabbed main page, opened on the given page</summary>
    public class MasterDetailMenu : CustomTabbedPage
    {
        public MasterDetailMenu(Page detail = null)
        {
            // With no detail the tabbed menu has no tabs. The given page is wrapped in a
            // NavigationPage so it can push pages, and its tab takes the page's title.
            if (detail != null)
                Children.Add(new NavigationPage(detail) { Title = detail.Title });
        }
    }
}
