/*
 * Keeps a local cache of Daily Derby past draws in the platform store and turns it into display
 * items. GetPastResult reads the cached rows and either serves them as they are or rebuilds the
 * cache through DownloadAllPastResult. A rebuild drops the table, loads the full record set from
 * the public CloudKit database, and then adds the delta returned by DownloadLatestPastResult. Both
 * paths end in GetPastResultFromDatabase, which formats each row into a HistoryItem.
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
    public class CloudKitCADailyDerbyPastResultAgent 
    {
        /// <summary>
        /// Static, so every instance of this agent shares it. It stays 0 until MinimumCount is set,
        /// and at 0 the count check below never forces a download.
        /// </summary>
        static int MinimumRecordBeforeStartDownload;
        /// <summary>
        /// Write-only, so set it before calling GetPastResult. For example, with a value of 100 and
        /// 40 cached rows, the next call rebuilds the cache.
        /// </summary>
        public static int MinimumCount
        {
            set => MinimumRecordBeforeStartDownload = value;
        }

        public async Task<List<HistoryItem>> GetPastResult(bool isForceRefresh)
        {
            var database = await PlatformStore.GetInstanceAsync();
            var records = await database.CloudKitCADailyDerbyPastResultGetAllRecordsMaximum();
            // Each of these conditions leads to a full rebuild with no latest date. That
            // guarantees Max below only ever runs on a non-empty list.
            if (isForceRefresh || records == null || records.Count == 0 || records.Count < MinimumRecordBeforeStartDownload)
            {
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, null);
            }

            var latestDrawDate = records.Max(x => x.DrawDate.LocalDateTime.Date);
            // The newest draw's local calendar date is compared with today's UTC calendar date.
            // Any earlier date marks the cache as stale.
            if (latestDrawDate < DateTime.UtcNow.Date)
            {
                // Passing true means the stale path also drops the table and reloads everything.
                // latestDrawDate only steers the delta request.
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, latestDrawDate);
            }
            return await GetPastResultFromDatabase(records);
        }

        async Task<List<HistoryItem>> DownloadAllPastResult(PlatformStore database, bool isDelete, DateTime? latestDrawDate)
        {
            IEnumerable<CloudKitCADailyDerbyPastResult> result;

            if (isDelete)
            {
                await database.CloudKitCADailyDerbyPastResultDropTable();
                await database.CloudKitCADailyDerbyPastResultCreateTable();

                // After the table is recreated, it is checked once more and rebuilt again if rows
                // remain. This makes the full load start from an empty table.
                var count = await database.CloudKitCADailyDerbyPastResultGetRecordCount();
                if (count > 0)
                {
                    await database.CloudKitCADailyDerbyPastResultDropTable();
                    await database.CloudKitCADailyDerbyPastResultCreateTable();
                }

                //start download
                result = await CloudKitCLHelper.GetJsonInPublicDB<CloudKitCADailyDerbyPastResult>("CloudKitCADailyDerbyPastResult");
                // A null full download leaves the table empty, and the method still goes on to the
                // delta step.
                if (result != null)
                {
                    await database.CloudKitCADailyDerbyPastResultAddRecord(result.ToList());
                }
            }

            //then work on delta download. 
            result = await DownloadLatestPastResult(latestDrawDate);
            //save to database
            if (result != null)
            {
                await database.CloudKitCADailyDerbyPastResultAddRecord(result.ToList());
            }
            // Re-reads the store so the items reflect both batches, not just the last one.
            var records = await database.CloudKitCADailyDerbyPastResultGetAllRecordsMaximum();
            return await GetPastResultFromDatabase(records);
        }

        async Task<IEnumerable<CloudKitCADailyDerbyPastResult>> DownloadLatestPastResult(DateTime? latestDrawDate)
        {
            return await CloudKitCLHelper.GetJsonInPublicDBLatestMonth<CloudKitCADailyDerbyPastResult>("CloudKitCADailyDerbyPastResult", latestDrawDate);
        }

        async Task<List<HistoryItem>> GetPastResultFromDatabase(IEnumerable<CloudKitCADailyDerbyPastResult> result)
        {
            var HistoryList = new List<HistoryItem>();
            var gameInfo = await CanadaLotteryHolderHelper.GetGameInfo(Games.DailyDerby);
            foreach (var item in result)
            {
                // Each main number is followed by the field of the same name ending in 8: {2}/{6}
                // First, {3}/{7} Second, {4}/{8} Third, {5}/{9} PowerUp and {10}/{11} Bonus. Then
                // come the multiplier, the date label and the raw DrawDate.
                var content = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} PowerUp: {5} {9} Bonus: {10} {11} Bonus Multiplier: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.PowerUp, item.First8, item.Second8, item.Third8, item.PowerUp8, item.Bonus, item.Bonus8, item.BonusMultiplier, AppResources.DrawDateLower, item.DrawDate)}";

                // Header, GameStatus and Content all carry the same text.
                var history = new HistoryItem
                {
                    Date = item.DrawDate.LocalDateTime.Date,
                    Header = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} PowerUp: {5} {9} Bonus: {10} {11} Bonus Multiplier: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.PowerUp, item.First8, item.Second8, item.Third8, item.PowerUp8, item.Bonus, item.Bonus8, item.BonusMultiplier, AppResources.DrawDateLower, item.DrawDate)}",
                    GameStatus  = $"{string.Format(@"{0}: {1} {2} {6} {3} {7} {4} {8} PowerUp: {5} {9} Bonus: {10} {11} Bonus Multiplier: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.PowerUp, item.First8, item.Second8, item.Third8, item.PowerUp8, item.Bonus, item.Bonus8, item.BonusMultiplier, AppResources.DrawDateLower, item.DrawDate)}",
                    Content = content,
                    Locale = gameInfo != null ? gameInfo.LocalName : string.Empty
                };
                HistoryList.Add(history);
            }
            return HistoryList;
        }
    }
}
