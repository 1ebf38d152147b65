/*
 * Maintains a local store of Super Lotto past draws and returns them as HistoryItem entries.
 * GetPastResult checks the cached rows for emptiness, a minimum count and staleness before
 * deciding whether to rebuild. DownloadAllPastResult recreates the table, saves the full CloudKit
 * download, and then saves the delta from DownloadLatestPastResult. The final list always comes
 * from a fresh read of the store passed to GetPastResultFromDatabase.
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
    public class CloudKitCASuperLottoPastResultAgent 
    {
        /// <summary>
        /// Static and shared by every instance; it stays 0 unless MinimumCount assigns it.
        /// </summary>
        static int MinimumRecordBeforeStartDownload;
        public static int MinimumCount
        {
            set => MinimumRecordBeforeStartDownload = value;
        }

        public async Task<List<HistoryItem>> GetPastResult(bool isForceRefresh)
        {
            var database = await PlatformStore.GetInstanceAsync();
            var records = await database.CloudKitCASuperLottoPastResultGetAllRecordsMaximum();
            // A forced refresh, a missing or empty cache, or too few rows all lead to a full
            // reload with no latest date.
            if (isForceRefresh || records == null || records.Count == 0 || records.Count < MinimumRecordBeforeStartDownload)
            {
                isForceRefresh = true;
                return await DownloadAllPastResult(database, isForceRefresh, null);
            }

            // The check compares local draw dates against the UTC date. If the newest draw falls
            // on yesterday's local date, it is earlier than today's UTC date, so a rebuild runs.
            var latestDrawDate = records.Max(x => x.DrawDate.LocalDateTime.Date);
            if (latestDrawDate < DateTime.UtcNow.Date)
            {
                isForceRefresh = true;
                // Because true is passed, this stale path also drops and fully reloads the table
                // before fetching the delta.
                return await DownloadAllPastResult(database, isForceRefresh, latestDrawDate);
            }
            return await GetPastResultFromDatabase(records);
        }

        async Task<List<HistoryItem>> DownloadAllPastResult(PlatformStore database, bool isDelete, DateTime? latestDrawDate)
        {
            IEnumerable<CloudKitCASuperLottoPastResult> result;

            if (isDelete)
            {
                await database.CloudKitCASuperLottoPastResultDropTable();
                await database.CloudKitCASuperLottoPastResultCreateTable();

                // The table is recreated a second time if any rows survive the first
                // drop-and-create.
                var count = await database.CloudKitCASuperLottoPastResultGetRecordCount();
                if (count > 0)
                {
                    await database.CloudKitCASuperLottoPastResultDropTable();
                    await database.CloudKitCASuperLottoPastResultCreateTable();
                }

                //start download
                result = await CloudKitCLHelper.GetJsonInPublicDB<CloudKitCASuperLottoPastResult>("CloudKitCASuperLottoPastResult");
                if (result != null)
                {
                    // Runs only when the full download returned a sequence; otherwise the table
                    // stays empty until the delta.
                    await database.CloudKitCASuperLottoPastResultAddRecord(result.ToList());
                }
            }

            //then work on delta download. 
            result = await DownloadLatestPastResult(latestDrawDate);
            //save to database
            if (result != null)
            {
                await database.CloudKitCASuperLottoPastResultAddRecord(result.ToList());
            }
            // Reading back from the store makes the result include rows from both the full load
            // and the delta.
            var records = await database.CloudKitCASuperLottoPastResultGetAllRecordsMaximum();
            return await GetPastResultFromDatabase(records);
        }

        async Task<IEnumerable<CloudKitCASuperLottoPastResult>> DownloadLatestPastResult(DateTime? latestDrawDate)
        {
            // latestDrawDate is null after a forced or count-based refresh, and it is forwarded as
            // is.
            return await CloudKitCLHelper.GetJsonInPublicDBLatestMonth<CloudKitCASuperLottoPastResult>("CloudKitCASuperLottoPastResult", latestDrawDate);
        }

        async Task<List<HistoryItem>> GetPastResultFromDatabase(IEnumerable<CloudKitCASuperLottoPastResult> result)
        {
            var HistoryList = new List<HistoryItem>();
            var gameInfo = await CanadaLotteryHolderHelper.GetGameInfo(Games.SuperLotto);

            // The sequence must not be null, because enumerating null throws.
            foreach (var item in result)
            {
                // {2}/{7} through {6}/{11} pair First to Fifth with their fields ending in 8.
                // PowerUp shows only PowerUp8 as {12}, and {13} and {14} are the date label and
                // the raw DrawDate.
                var content = $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}";

                // Header, Content and GameStatus share the same text. Date keeps only the local
                // calendar date of the draw.
                var history = new HistoryItem
                {
                    Date = item.DrawDate.LocalDateTime.Date,
                    Header = $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}",
                    Content = content,
                    GameStatus= $"{string.Format(@"{0}: {1} {2} {7} {3} {8} {4} {9} {5} {10} {6} {11} PowerUp: {12} {13} {14}", AppResources.Draw, item.DrawNumber, item.First, item.Second, item.Third, item.Fourth, item.Fifth, item.First8, item.Second8, item.Third8, item.Fourth8, item.Fifth8, item.PowerUp8, AppResources.DrawDateLower, item.DrawDate)}",
                    Locale = gameInfo!=null? gameInfo.LocalName : string.Empty
                };
                HistoryList.Add(history);
            }
            return HistoryList;
        }
    }
}
