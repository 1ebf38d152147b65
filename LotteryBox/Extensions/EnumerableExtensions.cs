/*
 * Adds two sequence helpers: ForEach runs an action on every item, and Update pairs items with
 * actions by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LotteryBox.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> enumeration, Action<T> action)
        {
            foreach (T item in enumeration)
            {
                action(item);
            }
        }
        public static void Update<T>(this IEnumerable<T> source, params Action<T>[] updates)
        {
            // Zip stops at the shorter input, so three items with two actions update only the
            // first two items.
            source.Zip(updates, (s, u) => new { Action = u, Value = s }).ToList().ForEach(e => e.Action(e.Value));
        }
    }
}
