using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomTabbedPage : Xamarin.Forms.TabbedPage
    {
        public CustomTabbedPage()
        {
            Children.Add(new NavigationPage(new Pages.Results.PastResultsPage2()) { Title = "Results" });
        }
    }
}
