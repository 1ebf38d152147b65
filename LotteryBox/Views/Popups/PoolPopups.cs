using LotteryBox.Data.Enums;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Views.Popups
{
    /// <summary>Shown while a long store operation runs</summary>
    public class LoadingPopup : ContentPage
    {
        public LoadingPopup()
        {
            Title = "Loading";
            Content = new ActivityIndicator { IsRunning = true };
        }
    }

    /// <summary>The report of a pool that has not been checked yet</summary>
    public class ReportPopup : ContentPage
    {
        public ReportPopup(PoolItemDetail pool)
        {
            Title = pool.Name;
            // Close pops the modal stack, so this popup has to be shown with PushModalAsync.
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = pool.Name + " has not been checked yet." },
                    new Button { Text = "Close", Command = new Command(async () => await Navigation.PopModalAsync()) }
                }
            };
        }
    }
}

namespace LotteryBox.Views.Pages
{
    public enum PageType
    {
        Create,
        Edit
    }

    /// <summary>The check of a historic pool against past draws</summary>
    public class HistoricResultsPage : ContentPage
    {
        public HistoricResultsPage(PoolItemDetail pool)
        {
            Title = pool.Name;
            // A pool with no HistoricInformation shows an empty label.
            Content = new Label { Text = pool.HistoricInformation?.ToString() };
        }
    }

    /// <summary>The check of a simulated 50/90 pool</summary>
    public class Simulated5090ResultPage : ContentPage
    {
        public Simulated5090ResultPage(PoolItemDetail pool)
        {
            Title = pool.Name;
            Content = new Label { Text = pool.SimulationInformation?.ToString() };
        }
    }

    /// <summary>The pool form for a simulated 50/90 pool</summary>
    public class CreateSimulated5090Page : CreateHistoricalPoolPage
    {
        /// <summary>
        /// On Edit the game type passed here is not used: the form edits the stored pool as it is.
        /// </summary>
        public CreateSimulated5090Page(PageType pageType, PoolItemDetail pool = null)
            : base(pageType, pool, GameType.Simulation)
        {
        }
    }
}
