/*
 * Updates each game's stored draws from CloudKit through one shared pair of helpers. The generic
 * Stored reports whether the store already holds a draw of the result type. Update fetches from
 * the latest stored draw date on and stores every result it got. Each game service only binds its
 * own result type, getter and InsertOrReplaceResult to those helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.Services
{
    // Scanning only for new results: once the store holds a game's draws, the services ask CloudKit for the draws after
    // the latest stored one and store each (InsertOrReplaceResult), giving back what they stored.

    static class NewResults
    {
        /// <summary>
        /// True once the store has any draw of T, since only then is there a latest draw date; the
        /// store query runs on the thread pool.
        /// </summary>
        internal static Task<bool> Stored<T>() where T : new() => Task.Run(() => App.LotteryDatabase.LatestDrawDate<T>() != null);

        internal static async Task<List<T>> Update<T>(Func<DateTime?, Task<IEnumerable<T>>> get, Func<T, Task<int>> store) where T : new()
        {
            // A null latest date, when nothing is stored, is passed on as null, and a null answer
            // from get counts as no results.
            var results = (await get(await Task.Run(() => App.LotteryDatabase.LatestDrawDate<T>())))?.ToList() ?? new List<T>();
            // Results are stored one at a time, in the order get gave them; the count that store
            // returns is not checked.
            foreach (var result in results)
                await store(result);
            // Gives back every fetched result, the same list that was stored.
            return results;
        }
    }

    public partial class CloudKitPowerballService
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitPowerballPastResult>();

        public Task<List<CloudKitPowerballPastResult>> UpdatePowerballPastResults() => NewResults.Update<CloudKitPowerballPastResult>(GetPowerballPastResults, InsertOrReplaceResult);
    }

    public partial class CloudKitNewYorkLottoService
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitNewYorkLottoPastResult>();

        public Task<List<CloudKitNewYorkLottoPastResult>> UpdateNewYorkLottoPastResults() => NewResults.Update<CloudKitNewYorkLottoPastResult>(GetNewYorkLottoPastResults, InsertOrReplaceResult);
    }

    public partial class CloudKitNorthCarolinaCash5Service
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitNorthCarolinaCash5PastResult>();

        public Task<List<CloudKitNorthCarolinaCash5PastResult>> UpdateNorthCarolinaCash5PastResults() => NewResults.Update<CloudKitNorthCarolinaCash5PastResult>(GetNorthCarolinaCash5PastResults, InsertOrReplaceResult);
    }

    public partial class CloudKitMissourriLottoService
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitMissourriLottoPastResult>();

        public Task<List<CloudKitMissourriLottoPastResult>> UpdateMissourriLottoPastResults() => NewResults.Update<CloudKitMissourriLottoPastResult>(GetMissourriLottoPastResults, InsertOrReplaceResult);
    }

    public partial class CloudKitTexasLottoService
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitTexasLottoPastResult>();

        public Task<List<CloudKitTexasLottoPastResult>> UpdateTexasLottoPastResults() => NewResults.Update<CloudKitTexasLottoPastResult>(GetTexasLottoPastResults, InsertOrReplaceResult);
    }

    public partial class CloudKitTexasTwoStepService
    {
        public Task<bool> OnlyScanNewResults() => NewResults.Stored<CloudKitTexasTwoStepPastResult>();

        public Task<List<CloudKitTexasTwoStepPastResult>> UpdateTexasTwoStepPastResults() => NewResults.Update<CloudKitTexasTwoStepPastResult>(GetTexasTwoStepPastResults, InsertOrReplaceResult);
    }
}
