/*
 * Caches Fantasy 5 past draws in the platform store and converts them into HistoryItem entries.
 * GetPastResult decides from the cached rows whether they can be returned directly or must be
 * rebuilt. A rebuild wipes the table, stores the full CloudKit record set, and appends a delta
 * fetched from the latest draw date. Every path re-reads the store and formats the rows in
 * GetPastResultFromDatabase.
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
    public class CloudKitCAFantasy5PastResultAgent 
    {
        /// <summary>
        /// Threshold shared by all instances and written only through MinimumCount. With the
        /// default of 0, only an empty or missing cache triggers the count-based rebuild.
        /// </summary>
        static int MinimumRecordBeforeStartDownload;
        public static int MinimumCount
        {
            set => MinimumRecordBeforeStartDownload = value;
        }

        public async Task<List<HistoryItem>> GetPastResult(bool isForceRefresh)
        {
            var database = await PlatformStore.GetInstanceAsync();
            var records = await database.CloudKitCAFantasy5PastResultGetAllRecordsMaximum();
            // For example, if the threshold is 50 and 20 rows are cached, this branch runs and the
            // delta is requested with a null date.
            if (isForceRefresh || records == null || records.Count == 0 || records.Count < MinimumRecordBeforeStartDownload)
            {
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, null);
            }

            // Safe here because the branch above has already returned when the list is null or
            // empty.
            var latestDrawDate = records.Max(x => x.DrawDate.LocalDateTime.Date);
            if (latestDrawDate < DateTime.UtcNow.Date)
            {
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, latestDrawDate);
            }
            // Reached only when the newest cached draw is dated today or later in UTC calendar
            // terms.
            return await GetPastResultFromDatabase(records);
        }

        /// <summary>
        /// Both callers pass true for isDelete, so the table is always rebuilt before the delta
        /// step.
        /// </summary>
        async Task<List<HistoryItem>> DownloadAllPastResult(PlatformStore database, bool isDelete, DateTime? latestDrawDate)
        {
            IEnumerable<CloudKitCAFantasy5PastResult> result;

            if (isDelete)
            {
                await database.CloudKitCAFantasy5PastResultDropTable();
                await database.CloudKitCAFantasy5PastResultCreateTable();

                var count = await database.CloudKitCAFantasy5PastResultGetRecordCount();
                if (count > 0)
                {
                    await database.CloudKitCAFantasy5PastResultDropTable();
                    await database.CloudKitCAFantasy5PastResultCreateTable();
                }

                //start download
                result = await CloudKitCLHelper.GetJsonInPublicDB<CloudKitCAFantasy5PastResult>("CloudKitCAFantasy5PastResult");
                // A null full download is skipped without error, and the delta still runs.
                if (result != null)
                {
                    await database.CloudKitCAFantasy5PastResultAddRecord(result.ToList());
                }
            }

            //then work on delta download. 
            result = await DownloadLatestPastResult(latestDrawDate);
            //save to database
            if (result != null)
            {
                // The delta rows are added after any full load, in that order.
                await database.CloudKitCAFantasy5PastResultAddRecord(result.ToList());
            }
            var records = await database.CloudKitCAFantasy5PastResultGetAllRecordsMaximum();
            return await GetPastResultFromDatabase(records);
        }

        async Task<IEnumerable<CloudKitCAFantasy5PastResult>> DownloadLatestPastResult(DateTime? latestDrawDate)
        {
            // The record type name selects the CloudKit table, and latestDrawDate is passed on
            // unchanged.
            return await CloudKitCLHelper.GetJsonInPublicDBLatestMonth<CloudKitCAFantasy5PastResult>("CloudKitCAFantasy5PastResult", latestDrawDate);
        }

        async Task<List<HistoryItem>> GetPastResultFromDatabase(IEnumerable<CloudKitCAFantasy5PastResult> result)
        {
            var HistoryList = new List<HistoryItem>();
            var gameInfo = await CanadaLotteryHolderHelper.GetGameInfo(Games.Fantasy5);

            // A null sequence would throw here, while an empty one yields an empty list.
            foreach (var item in result)
            {
                // Pairs each ball with its field ending in 8: {2}/{7} First through {6}/{11}
                // Fifth. PowerUp shows only PowerUp8 as {12}, followed by the date label and the
                // raw DrawDate.
                var content = $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}";

                // Locale falls back to an empty string when no game info is returned.
                var history = new HistoryItem
                {
                    Date = item.DrawDate.LocalDateTime.Date,
                    Header = $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}",
                    GameStatus = $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}",
                    Content = content,
                    Locale = gameInfo != null ? gameInfo.LocalName : string.Empty
                };
                HistoryList.Add(history);
            }
            return HistoryList;
        }
    }
}
