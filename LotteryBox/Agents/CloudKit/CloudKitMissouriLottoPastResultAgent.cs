/*
 * Returns past Missouri Lotto draws as history items, either from a local table or, on a forced
 * refresh, from the API client. A forced refresh passes the saved state's latest draw date to the
 * fetch and falls back to the table if the fetch returns null. It then updates the saved state,
 * rewrites the table and maps the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents.CloudKit
{
    public class CloudKitMissouriLottoPastResultAgent
    {
        /// <summary>
        /// Static page count sent to the API client on every fetch; it starts at 2 and is shared by
        /// all instances.
        /// </summary>
        static int pageFetchingCount = 2;
        public static int MinimumCount { [MethodImpl(MethodImplOptions.NoInlining)] set => pageFetchingCount = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<HistoryItem>> Get(bool isForceRefresh)
        {
            var database = await PlatformStore.GetDatabase();

            // The saved state's latest date, or null when there is no state, later decides whether
            // the table is cleared or only pruned.
            if (isForceRefresh)
            {
                var state = CloudKitStateManager.GetState(GameType.MissourriLotto);
                var localLatestDate = state?.LatestDrawDate;

                return await GetLatestFromServer(localLatestDate, database, true);
            }
            else
            {
                //Load cached results
                var cachedResults = await database.Table<CloudKitMissourriLottoPastResult>().ToListAsync();
                // An empty table falls through to the forced path, and Get(true) never comes back
                // here, so the recursion ends after one step.
                if (cachedResults != null && cachedResults.Count > 0)
                {
                    return (from result in cachedResults
                            select result.ToGameResult().ToHistoryItem(false)).ToList();
                }
                else
                {
                    //Dont' find one? Force refresh
                    return await Get(true);
                }

            }

        }

        private async Task<List<HistoryItem>> GetLatestFromServer(DateTime? latestDrawDate, PlatformStore database, bool isDelete = false)
        {
            // Only a null fetch falls back to the cached rows, ordered newest first; an empty
            // fetch goes straight to the empty return.
            var results = (await GetLatestFromServer(latestDrawDate))?.ToList();
            if (results == null)
                results = (from r in await database.Table<CloudKitMissourriLottoPastResult>().ToListAsync()
                           orderby r.DrawDate descending
                           select r).ToList();

            if (results != null && results.Count > 0)
            {
                var state = CloudKitStateManager.GetState(GameType.MissourriLotto);
                var localLatestDate = results.Max(c => c.DrawDate);
                // State is replaced when none exists, when it has no known results, or when the
                // newest fetched draw is later than the saved one; an equal date leaves it
                // unchanged.
                if (state == null || state.KnownResults == null ||
                    localLatestDate > state.LatestDrawDate)
                {
                    await CloudKitStateManager.SaveState(GameType.MissourriLotto, new CloudKitState()
                    {
                        KnownResults = results.ToArray(),
                        LatestDrawDate = localLatestDate,
                    });
                }
                // With a known date the whole table is replaced by this batch; otherwise, for
                // draws D1 < D2 < D3, only rows before D1 are deleted and then the three are
                // inserted.
                if (latestDrawDate != null && latestDrawDate > DateTime.MinValue)
                {
                    await database.QueryAsync<CloudKitMissourriLottoPastResult>(
                        $"delete from {nameof(CloudKitMissourriLottoPastResult)}");
                }
                else
                {
                    var oldest = (from r in results
                                  orderby r.DrawDate
                                  select r.DrawDate).FirstOrDefault();

                    await database.QueryAsync<CloudKitMissourriLottoPastResult>(
                        $"delete from {nameof(CloudKitMissourriLottoPastResult)} where DrawDate < ?", oldest);
                }

                await database.InsertAllAsync(results);

                return (from result in results
                        select result.ToGameResult().ToHistoryItem(false)).ToList();
            }

            // Nothing fetched and nothing cached: the state and the table are both left untouched.
            return new List<HistoryItem>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static async Task<IEnumerable<CloudKitMissourriLottoPastResult>> GetLatestFromServer(DateTime? latestDrawDate)
        {
            return await CloudKitMissouriLottoAPIClient.GetDrawResults(pageFetchingCount, latestDrawDate);
        }

    }
}
