using System.Collections.Generic;

namespace LotteryBox.Helpers
{
    public static class ObservableRangeExtensions
    {
        public static ObservableRangeCollection<T> ToObservableRange<T>(this IEnumerable<T> items) => new ObservableRangeCollection<T>(items);
    }
}
