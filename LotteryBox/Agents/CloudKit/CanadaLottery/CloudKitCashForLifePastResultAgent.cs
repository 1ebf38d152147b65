/*
 * Stores Cash4Life past draws locally and produces the HistoryItem list shown for the game.
 * GetPastResult returns the cached rows unless a refresh is forced, the cache is missing, empty or
 * below the minimum count, or the newest draw is older than today's UTC date. In any of those
 * cases DownloadAllPastResult rebuilds the table from a full CloudKit download plus a delta fetch.
 * It then hands a fresh read to GetPastResultFromDatabase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers.CanadaLottery;
using LotteryBox.Models;
using LotteryBox.Resources;

namespace LotteryBox.Agents.CloudKit
{
    public class CloudKitCashForLifePastResultAgent 
    {
        /// <summary>
        /// Shared across instances and set only through MinimumCount; with its default of 0, the
        /// count test never fires on its own.
        /// </summary>
        static int MinimumRecordBeforeStartDownload;
        public static int MinimumCount
        {
            set => MinimumRecordBeforeStartDownload = value;
        }

        public async Task<List<HistoryItem>> GetPastResult(bool isForceRefresh)
        {
            var database = await PlatformStore.GetInstanceAsync();
            var records = await database.CloudKitCash4LifePastResultGetAllRecordsMaximum();
            // The store methods use the Cash4Life name even though the class is named CashForLife.
            if (isForceRefresh || records == null || records.Count == 0 || records.Count < MinimumRecordBeforeStartDownload)
            {
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, null);
            }

            // Runs only on a non-empty list, because the branch above has already returned
            // otherwise.
            var latestDrawDate = records.Max(x => x.DrawDate.LocalDateTime.Date);
            if (latestDrawDate < DateTime.UtcNow.Date)
            {
                isForceRefresh = true;
                // The stale path also drops the table and reloads it in full; latestDrawDate
                // affects only the delta request.
                return await DownloadAllPastResult(database, isForceRefresh, latestDrawDate);
            }
            return await GetPastResultFromDatabase(records);
        }

        async Task<List<HistoryItem>> DownloadAllPastResult(PlatformStore database, bool isDelete, DateTime? latestDrawDate)
        {
            IEnumerable<CloudKitCash4LifePastResult> result;

            if (isDelete)
            {
                await database.CloudKitCash4LifePastResultDropTable();
                await database.CloudKitCash4LifePastResultCreateTable();

                // If rows are still counted after recreation, the drop-and-create is repeated
                // once.
                var count = await database.CloudKitCash4LifePastResultGetRecordCount();
                if (count > 0)
                {
                    await database.CloudKitCash4LifePastResultDropTable();
                    await database.CloudKitCash4LifePastResultCreateTable();
                }

                //start download
                result = await CloudKitCLHelper.GetJsonInPublicDB<CloudKitCash4LifePastResult>("CloudKitCash4LifePastResult");
                // A null full download adds nothing, and execution continues to the delta.
                if (result != null)
                {
                    await database.CloudKitCash4LifePastResultAddRecord(result.ToList());
                }
            }

            //then work on delta download. 
            result = await DownloadLatestPastResult(latestDrawDate);
            //save to database
            if (result != null)
            {
                await database.CloudKitCash4LifePastResultAddRecord(result.ToList());
            }
            // Re-querying after both inserts returns every stored row, not just the last batch.
            var records = await database.CloudKitCash4LifePastResultGetAllRecordsMaximum();
            return await GetPastResultFromDatabase(records);
        }

        async Task<IEnumerable<CloudKitCash4LifePastResult>> DownloadLatestPastResult(DateTime? latestDrawDate)
        {
            return await CloudKitCLHelper.GetJsonInPublicDBLatestMonth<CloudKitCash4LifePastResult>("CloudKitCash4LifePastResult", latestDrawDate);
        }

        async Task<List<HistoryItem>> GetPastResultFromDatabase(IEnumerable<CloudKitCash4LifePastResult> result)
        {
            var HistoryList = new List<HistoryItem>();
            var gameInfo = await CanadaLotteryHolderHelper.GetGameInfo(Games.Cash4Life);
            // The sequence must be non-null; an empty one returns an empty list.
            foreach (var item in result)
            {
                // {2}/{6} through {5}/{9} pair First to Fourth with their fields ending in 8. Cash
                // Ball shows only CashBall8 as {10}, followed by the date label {11} and the raw
                // DrawDate {12}.
                var content = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} {5} {9} Cash Ball: {10} {11} {12}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.First8, item.Second8, item.Third8, item.Fourth8, item.CashBall8, AppResources.DrawDateLower, item.DrawDate)}";

                // All three text properties get the same string, and Locale is empty when no game
                // info is found.
                var history = new HistoryItem
                {
                    Date = item.DrawDate.LocalDateTime.Date,
                    Header = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} {5} {9} Cash Ball: {10} {11} {12}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.First8, item.Second8, item.Third8, item.Fourth8, item.CashBall8, AppResources.DrawDateLower, item.DrawDate)}",
                    Content = content,
                    GameStatus  = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} {5} {9} Cash Ball: {10} {11} {12}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.First8, item.Second8, item.Third8, item.Fourth8, item.CashBall8, AppResources.DrawDateLower, item.DrawDate)}",
                    Locale = gameInfo!=null ? gameInfo.LocalName : string.Empty
                };
                HistoryList.Add(history);
            }
            return HistoryList;
        }
    }
}
