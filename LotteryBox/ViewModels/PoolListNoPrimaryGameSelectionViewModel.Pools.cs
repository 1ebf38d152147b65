using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Pages.Notifications;
using Xamarin.Essentials;

namespace LotteryBox.ViewModels
{
    public partial class PoolListNoPrimaryGameSelectionViewModel
    {
        /// <summary>The pools the list shows</summary>
        public ObservableRangeCollection<PoolItemDetail> Pools => PoolBag;

        /// <summary>The pools picked in the list (it allows several)</summary>
        public ObservableCollection<PoolItemDetail> SelectedItem { get; } = new ObservableCollection<PoolItemDetail>();

        /// <summary>The name of the pool picked in the list's context menu</summary>
        public string SelectedPool { get; set; }

        /// <summary>Runs the action picked in a pool's context menu (its SwipeCommand): Delete, Update or Promotions (the pool's notifications)</summary>
        public AsyncCommand<PoolItemDetail> ModifyPool => new AsyncCommand<PoolItemDetail>(pool =>
        {
            // A SwipeCommand other than these three does nothing. Delete and Update run without
            // being awaited, so only Promotions returns a task that ends with its navigation.
            if (pool.SwipeCommand == "Delete")
                DeletePool(pool);
            else if (pool.SwipeCommand == "Update")
                EditPool(pool);
            else if (pool.SwipeCommand == "Promotions")
                return _Navigation.PushAsync(new PoolNotificationsPage(pool));
            return Task.CompletedTask;
        });

        /// <summary>Editing a pool needs the app's user to be signed in (stored)</summary>
        public async Task<bool> LoginFromUITableViewDelegate() => await App.Database.GetUserAsync() != null;

        /// <summary>
        /// The shared text is name, game and numbers as stored; for example "Office (Pick 3):
        /// 1-2-3".
        /// </summary>
        public Task SharePool(PoolItemDetail pool) =>
            Share.RequestAsync(new ShareTextRequest { Title = pool.Name, Text = pool.Name + " (" + pool.GameName + "): " + pool.Numbers });
    }
}
