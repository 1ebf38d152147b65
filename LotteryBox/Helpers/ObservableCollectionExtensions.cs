using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LotteryBox.Helpers
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>Adds the items at the end, in order</summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            // Raises one Add notification per item, unlike ObservableRangeCollection.AddRange.
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
