/*
 * Shows past draw results through a new PastResultsViewModel on each appearance. It opens a
 * TabbedNumberPopup modally for a chosen history item.
 */
using System.Threading.Tasks;
using LotteryBox.Pages.Tickets.Check;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using LotteryBox.Models;

namespace LotteryBox.Pages.Results
{
    public partial class PastResultsPage : ContentPage
    {
        public PastResultsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // CanLoadExtra is set on every appearance, since the view model is rebuilt each time.
            var vm = new PastResultsViewModel()
            {
                CanLoadExtra = true
            };
            BindingContext = vm;
        }

        public void DispatchThisToCheckNumbersView(HistoryItem item)
        {
            var myView = new TabbedNumberPopup(item);
            // The modal push isn't awaited, so this method returns before the popup is shown.
            Navigation.PushModalAsync(myView).ConfigureAwait(false);
        }
    }
}
