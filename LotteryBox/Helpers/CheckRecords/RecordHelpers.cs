using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LotteryBox.Data;

namespace LotteryBox.Helpers
{
    /// <summary>The store and the cancellation of the work on it</summary>
    public static class Statics
    {
        /// <summary>
        /// CancellationToken.None never signals, so any work given this token runs until it ends on
        /// its own.
        /// </summary>
        public static CancellationToken CancellationToken => CancellationToken.None;

        /// <summary>
        /// Hands out App.Database as it stands at the moment of the call.
        /// </summary>
        public static PlatformStore GetDatabase() => App.Database;
    }

    /// <summary>The preference keys the bet bucket remembers</summary>
    public enum RememberFile
    {
        PermitString
    }

    /// <summary>Failures of the store that a page reports</summary>
    public static class ErrorHandling
    {
        /// <summary>Throws when the history record is gone from the store, so the page reports it</summary>
        public static async Task ProcessResponse(int idPoolHistory)
        {
            // The record is looked up by id only; a record that exists passes with no further
            // checks.
            if (await App.Database.GetPoolHistoryAsync(idPoolHistory) == null)
                throw new InvalidOperationException($"History {idPoolHistory} is missing");
        }
    }

    public static class RecordExtensions
    {
        /// <summary>
        /// The member's name as declared, e.g. RememberFile.PermitString gives "PermitString"; a
        /// value with no named member gives its number.
        /// </summary>
        public static string ToStringName(this System.Enum value) => value.ToString();

        /// <summary>Lets the task run on; a failure is logged when logFailure</summary>
        public static void DoFireAndForget(this Task task, bool logFailure) =>
            task.ContinueWith(t => { if (logFailure) AppHelpers.WriteLog(t.Exception?.ToString()); }, TaskContinuationOptions.OnlyOnFaulted);

        /// <summary>
        /// Every dash is replaced, not just the first, e.g. "1-2-3" with "," gives "1,2,3".
        /// </summary>
        public static string StripDashes(this string text, string replacement) => text.Replace("-", replacement);

        /// <summary>
        /// Runs of spaces fold to one and leading or trailing spaces go, e.g. "  1  2 " gives "1
        /// 2"; tabs and newlines stay.
        /// </summary>
        public static string StripSpaces(this string text) => string.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

        /// <summary>
        /// The product of the numbers, e.g. {2, 3, 4} gives 24; an empty sequence gives 1.
        /// </summary>
        public static int Multiply(this IEnumerable<int> numbers) => numbers.Aggregate(1, (product, n) => product * n);
    }
}
