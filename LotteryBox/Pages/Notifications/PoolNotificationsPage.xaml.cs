using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages.Notifications
{
    /// <summary>A pool's notifications (its Promotions action): the history kept under the pool's name, newest first</summary>
    public partial class PoolNotificationsPage : ContentPage
    {
        public PoolNotificationsPage(PoolItemDetail pool)
        {
            InitializeComponent();
            // The view model gets only the pool's name and type, not the pool itself.
            BindingContext = new PoolNotificationsViewModel(pool.Name, pool.Type);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Results load again on every appearance.
            await ((PoolNotificationsViewModel)BindingContext).LoadResultsAsync();
        }
    }
}
