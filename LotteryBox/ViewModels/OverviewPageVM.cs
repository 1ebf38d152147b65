/*
 * Loads the stored pool histories from the database given to the constructor into a bindable
 * collection.
 */
using System.Collections.ObjectModel;
using LotteryBox.Database;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    /// <summary>The overview of the checked pools: one line a pool's numbers, with its draws</summary>
    public class OverviewPageVM : ViewModelBase
    {
        readonly PoolHistoryDatabase database;

        public OverviewPageVM(PoolHistoryDatabase database)
        {
            this.database = database;
        }

        public ObservableCollection<IPoolHistory> HistoryCollection { get; } = new ObservableCollection<IPoolHistory>();

        public async System.Threading.Tasks.Task Load()
        {
            // Cleared first so that a repeated Load replaces the list instead of appending to it.
            HistoryCollection.Clear();
            foreach (var pool in await database.GetPoolHistory())
                HistoryCollection.Add(pool);
        }
    }
}
