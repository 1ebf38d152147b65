using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.Database
{
    /// <summary>The history of the checks, kept in the app's store</summary>
    public class PoolHistoryDatabase
    {
        public static PoolHistoryDatabase Instance { get; } = new PoolHistoryDatabase();

        /// <summary>One line a pool (the numbers checked), its latest check first, with all its checks</summary>
        public async Task<List<IPoolHistory>> GetPoolHistory()
        {
            var checks = await App.Database.GetPoolHistoryAsync();
            // Checks are grouped by name, so pools with the same name share one line. The latest
            // check's Draws holds every check of the group, itself included, in store order.
            return checks.GroupBy(c => c.PoolHistoryName)
                .Select(g => { var latest = g.OrderByDescending(c => c.CheckDate).First(); latest.Draws = g.ToList(); return (IPoolHistory)latest; })
                .ToList();
        }

        public Task<int> DeletePoolHistoryItemAsync(int idPoolHistory) => App.Database.DeletePoolHistoryAsync(idPoolHistory);
    }
}
