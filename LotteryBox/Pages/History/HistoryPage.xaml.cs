/*
 * Lists saved pool history records and, when one is selected, shows its vote chart, participation
 * percentage and draw progress. The view model's collection feeds the list and is reloaded from
 * the history database each time the page appears, so changes made on pages pushed from here are
 * picked up on return. Context menu handlers either open an edit page modally or remove a record
 * from both the list and the database.
 */
using LotteryBox.Database;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using System;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace LotteryBox.Pages.History
{
    public partial class HistoryPage : ContentPage
    {
        App app;
        PoolHistoryDatabase poolHistoryDb;

        OverviewPageVM viewModel;

        ObservableCollection<BarModel> barSource;

        /// <summary>
        /// Passed by reference on each selection, so a value written during one selection carries
        /// into the next.
        /// </summary>
        double heightOfChart = 80;

        public HistoryPage()
        {
            InitializeComponent();

            app = (App)App.Current;
            poolHistoryDb = PoolHistoryDatabase.Instance;
            viewModel = new OverviewPageVM(poolHistoryDb);

            barSource = new ObservableCollection<BarModel>();

            nativeListView.SelectionMode = ListViewSelectionMode.Single;

            // All three charts share one bar collection, so filling barSource refreshes every
            // chart at once.
            chartBall.ItemsSource = barSource;
            chartStar.ItemsSource = barSource;
            boonus.ItemsSource = barSource;
            nativeListView.ItemsSource = viewModel.HistoryCollection;
            this.BindingContext = this;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Reloads on every appearance rather than only once in the constructor.
            await ListHistory();

            this.nativeListView.SelectionMode = ListViewSelectionMode.Single;
        }


        async Task ListHistory()
        {
            try
            {
                // Cleared first so a reload does not duplicate records already shown.
                viewModel.HistoryCollection.Clear();

                // Each record is added and then passed to ErrorHandling.ProcessResponse one at a
                // time. An exception at any point stops the loop, leaving a partial list, and
                // shows the alert.
                foreach (var coll in await poolHistoryDb.GetPoolHistory())
                {
                    viewModel.HistoryCollection.Add(coll);

                    // Get any error.
                    await ErrorHandling.ProcessResponse(coll.idPoolHistory);
                }

                
            }
            catch (Exception)
            {
                await DisplayAlert("ERROR", "Failed to display History of the pool", "OK");
            }
        }

        void nativeListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if(e != null)
            {
                if (e.SelectedItem != null)
                {
                    // Every item in the list comes from HistoryCollection, so the cast expects
                    // IPoolHistory.
                    var item = (IPoolHistory)e.SelectedItem;
                    var votes = item.Add(ref heightOfChart);

                    SpinnnerUpdate.IsRunning = true;
                    SpinnnerUpdate.IsVisible = true;

                    chartBall.IsVisible = false;
                    chartBall.IsVisible = false;
                    pullTVAmount.IsVisible = false;
                    drawInfo.IsVisible = false;
                    poolCollType.IsVisible = true;
                    poolCollType.IsVisible = true;
                    clubPercentageItem.IsVisible = true;
                    chartStar.IsVisible = false;

                    participationPercentageLabel.Text = votes.participationPercentageAmount;
                    // barSource is passed by reference, and the charts bound to it show whatever
                    // the call leaves in it.
                    votes.BuildVoteChart(ref votesChart, ref barSource, viewModel);

                    // Progress is measured against 360 draws; if PercentageLeftover returns 40 the
                    // text reads "320 / 360 (draws completed, 40 left)".
                    drawSuccessPercentageLabel.Text =
                        $"{360 - (item.PercentageLeftover())} / 360 (draws completed, {item.PercentageLeftover()} left)";
                }
            }
        }

        void OnOverview(object sender, EventArgs e) => Navigation.PushAsync(new OverviewPage());

        #region Edit or delete
        private async void EditDrawButton_Invoked(object sender, EventArgs e)
        {
            try
            {
                var item = (MenuItem)sender;
                // The row's CommandParameter is looked up in the collection; if it is absent,
                // IndexOf gives -1, the indexer throws and the catch shows the alert.
                var indexOfItem = viewModel.HistoryCollection.IndexOf((IPoolHistory)item.CommandParameter);

                if (await DisplayAlert("EDIT", $"Do you want to edit {viewModel.HistoryCollection[indexOfItem].PoolHistoryName}", "Yes", "No"))
                {
                    // Wrapped in a NavigationPage so the modal edit page has its own navigation
                    // bar.
                    await Navigation.PushModalAsync(new NavigationPage(new EditHistoryPoolPage((IPoolHistory)item.CommandParameter)));
                }
            }
            catch (Exception)
            {
                await DisplayAlert("FAILED", "Something went wrong", "OK");
            }
        }

        private async void DeleteDrawButton_Invoked(object sender, EventArgs e)
        {
            try
            {
                var item = (MenuItem)sender;
                var indexOfItem = viewModel.HistoryCollection.IndexOf((IPoolHistory)item.CommandParameter);


                if (await DisplayAlert("DELETE", $"Do you want to delete {viewModel.HistoryCollection[indexOfItem].PoolHistoryName}", "Yes", "No"))
                {
                    // The row leaves the list before the database delete runs. If the delete
                    // throws, the record is still stored and comes back on the next reload.
                    viewModel.HistoryCollection.RemoveAt(indexOfItem);
                    await poolHistoryDb.DeletePoolHistoryItemAsync(((IPoolHistory)item.CommandParameter).idPoolHistory);
                    await DisplayAlert("DELETED", "Pool History has been deleted.", "OK");
                }
            }
            catch (Exception)
            {
                await DisplayAlert("FAILED", "Failed to delete pool history", "OK");
            }
        }
        #endregion
    }
}
