/*
 * Yields a dictionary's values in random order and removes each entry right after yielding it, so
 * enumerating to the end leaves the dictionary empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LotteryBox.Extensions
{
    public static class DictionaryExtensions
    {

        static IEnumerable<TValue> GetValues<TKey, TValue>(this IDictionary<TKey, TValue> dict)
        {
            var r = new Random();
            while (dict.Count > 0)
            {
                var kp = dict.ElementAt(r.Next(dict.Count));
                yield return kp.Value;
                dict.Remove(kp.Key);
            }
        }

    }
}
