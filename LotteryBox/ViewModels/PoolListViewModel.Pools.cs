using System.Collections.Generic;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Essentials;

namespace LotteryBox.ViewModels
{
    public partial class PoolListViewModel
    {
        /// <summary>The pools the list shows</summary>
        public ObservableRangeCollection<PoolItemDetail> Pools => _PoolBag;

        /// <summary>The name of the pool picked in the list's context menu</summary>
        public string SelectedPool { get; set; }

        /// <summary>Runs the action picked in a pool's context menu (its SwipeCommand): Delete or Update</summary>
        public AsyncCommand<PoolItemDetail> ModifyPool => new AsyncCommand<PoolItemDetail>(pool =>
        {
            // Delete and Update are not awaited, so the returned task completes before the
            // confirmation or the deletion finishes. Other SwipeCommand values do nothing.
            if (pool.SwipeCommand == "Delete")
                Delete(pool);
            else if (pool.SwipeCommand == "Update")
                Edit(pool);
            return Task.CompletedTask;
        });

        /// <summary>The numbers a number picker may pick from, the extra balls, and how many numbers a pool's combination has</summary>
        public List<int> AccessibleBallOptions { get; set; } = new List<int>();
        public List<int> ListedPowerballOptions { get; set; } = new List<int>();
        public int NumberOfNumbersInPool { get; set; }

        /// <summary>Editing a pool needs the app's user to be signed in (stored)</summary>
        public async Task<bool> LoginFromUITableViewDelegate() => await App.Database.GetUserAsync() != null;

        /// <summary>
        /// The shared text is name, game and numbers as stored; for example "Office (Pick 3):
        /// 1-2-3".
        /// </summary>
        public Task SharePool(PoolItemDetail pool) =>
            Share.RequestAsync(new ShareTextRequest { Title = pool.Name, Text = pool.Name + " (" + pool.GameName + "): " + pool.Numbers });

        /// <summary>A deleted pool's bonification, refund and retirement settings go back to a default entry</summary>
        Task GenerateDefaultPoolBonification(PlatformStore database) => database.AddBonificationAsync(new PoolBonification());
        /// <summary>
        /// Each call adds a new default entry. Delete calls these only after finding and removing
        /// the pool's own matching record, so a default is added only in place of a removed one.
        /// </summary>
        Task GenerateDefaultPoolRefund(PlatformStore database) => database.AddRefundAsync(new PoolRefund());
        Task GenerateDefaultPoolRetirement(PlatformStore database) => database.AddRetirementAsync(new PoolRetirement());
    }
}
