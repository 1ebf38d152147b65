/*
 * Four agents, one per lottery game, each return that game's past draw results as HistoryItem
 * lists, using a local PlatformStore cache and a CloudKit jackpot database. Three of them read the
 * cached rows and choose between fetching only draws since the newest cached DrawDate and fetching
 * the full history from Constants.MinimumCloudKitDate. Every path fetches, saves, reloads the
 * whole table and then hands those rows to ConvertToHistoryItemsAsync. The Missouri agent skips
 * the network when its cache is large enough; otherwise it always rebuilds from scratch. Each
 * class keeps its own static minimumCount threshold, shared by all its instances and set through a
 * write-only property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Core.Classes;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;

namespace LotteryBox.Agents.CloudKit
{
    public partial class CloudKitEuroJackpotPastResultAgent
    {
        /// <summary>
        /// Cache size below which a full history fetch is done; it stays 0 until MinimumCount is
        /// set, so the count check alone never forces a full fetch.
        /// </summary>
        static int minimumCount;

        /// <summary>
        /// Write-only; there is no getter, so the value is read only through the backing field.
        /// </summary>
        public static int MinimumCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                minimumCount = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<HistoryItem>> GetPastResultItemsAsync(bool isForceRefresh)
        {
            var database = await App.Database;
            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitEuroJackpotPastResult>();
            // A null date selects the full fetch. For example, with minimumCount 50 and 30 cached
            // rows, the date is null even though rows exist; with 60 rows whose newest DrawDate is
            // 2 March, the fetch starts from that date.
            var latestDrawDate = isForceRefresh || pastResults == null || pastResults.Count == 0 || pastResults.Count < minimumCount
                ? default(DateTime?)
                : pastResults.Max(x => x.DrawDate);

            // Only isForceRefresh clears the table; a full fetch caused by a low row count saves
            // over the existing rows without deleting them.
            return await SavePastResults(database, latestDrawDate, isForceRefresh);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<IEnumerable<CloudKitEuroJackpotPastResult>> GetCloudKitPastResultsAsync(DateTime? latestDrawDate)
        {
            // A null latestDrawDate falls back to the earliest CloudKit date.
            var fromDate = latestDrawDate ?? Constants.MinimumCloudKitDate;
            // The fourth argument is true exactly when fromDate equals the minimum date. The day
            // of week is sent as 0 to 6, with Sunday as 0, so a Wednesday sends 3.
            return await new CloudKitJackpotDatabase().GetRecordsByDateMillisecondsAsync(CloudKitJackpotDatabase.KGermanyEuroJackpots, fromDate, (int)DateTime.Today.DayOfWeek, fromDate == Constants.MinimumCloudKitDate, CloudKitDatabase.KEuroJackpotPrize) as IEnumerable<CloudKitEuroJackpotPastResult>;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<List<HistoryItem>> SavePastResults(PlatformStore database, DateTime? latestDrawDate, bool isDelete = false)
        {
            // Fetching comes before the delete, so an exception during the fetch leaves the cached
            // rows untouched.
            var result = await GetCloudKitPastResultsAsync(latestDrawDate);

            if (isDelete)
                await database.DeleteAllPastResultItemsIsCloudKitAsync<CloudKitEuroJackpotPastResult>();

            // The store is then reloaded instead of converting just the fetched records, so the
            // returned list holds old and new rows together.
            await database.SaveCloudKitEuroJackpotPastResultItemsAsync(result);

            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitEuroJackpotPastResult>();

            return await ConvertToHistoryItemsAsync(pastResults);
        }
    }

    public partial class CloudKitLuckyForLifePastResultAgent
    {
        /// <summary>
        /// Per-class threshold, independent of the other agents' fields with the same name.
        /// </summary>
        static int minimumCount;

        public static int MinimumCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                minimumCount = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<HistoryItem>> GetPastResultItemsAsync(bool isForceRefresh)
        {
            var database = await App.Database;
            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitLuckyForLifePastResult>();
            // Same rule as the EuroJackpot agent: a forced refresh, an empty or null cache, or
            // fewer rows than minimumCount all give a null date and therefore a full fetch.
            var latestDrawDate = isForceRefresh || pastResults == null || pastResults.Count == 0 || pastResults.Count < minimumCount
                ? default(DateTime?)
                : pastResults.Max(x => x.DrawDate);

            return await SavePastResults(database, latestDrawDate, isForceRefresh);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<IEnumerable<CloudKitLuckyForLifePastResult>> GetCloudKitPastResultsAsync(DateTime? latestDrawDate)
        {
            var fromDate = latestDrawDate ?? Constants.MinimumCloudKitDate;
            // This game queries with the KGBLotteryPrize prize key and the KLUCKYFORLIFE record
            // type.
            return await new CloudKitJackpotDatabase().GetRecordsByDateMillisecondsAsync(CloudKitJackpotDatabase.KLUCKYFORLIFE, fromDate, (int)DateTime.Today.DayOfWeek, fromDate == Constants.MinimumCloudKitDate, CloudKitDatabase.KGBLotteryPrize) as IEnumerable<CloudKitLuckyForLifePastResult>;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<List<HistoryItem>> SavePastResults(PlatformStore database, DateTime? latestDrawDate, bool isDelete = false)
        {
            var result = await GetCloudKitPastResultsAsync(latestDrawDate);

            if (isDelete)
                await database.DeleteAllPastResultItemsIsCloudKitAsync<CloudKitLuckyForLifePastResult>();

            await database.SaveCloudKitLuckyForLifePastResultItemsAsync(result);

            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitLuckyForLifePastResult>();

            return await ConvertToHistoryItemsAsync(pastResults);
        }
    }

    public partial class CloudKitMegaMillionsPastResultAgent
    {
        static int minimumCount;

        public static int MinimumCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                minimumCount = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<HistoryItem>> GetPastResultItemsAsync(bool isForceRefresh)
        {
            var database = await App.Database;
            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitMegaMillionsPastResult>();
            var latestDrawDate = isForceRefresh || pastResults == null || pastResults.Count == 0 || pastResults.Count < minimumCount
                ? default(DateTime?)
                : pastResults.Max(x => x.DrawDate);

            // Passing isForceRefresh as isDelete makes a forced refresh replace the table rather
            // than merge into it.
            return await SavePastResults(database, latestDrawDate, isForceRefresh);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<IEnumerable<CloudKitMegaMillionsPastResult>> GetCloudKitPastResultsAsync(DateTime? latestDrawDate)
        {
            var fromDate = latestDrawDate ?? Constants.MinimumCloudKitDate;
            // Uses the mega-prize key; the date logic matches the other incremental agents.
            return await new CloudKitJackpotDatabase().GetRecordsByDateMillisecondsAsync(CloudKitJackpotDatabase.KMEGAMILLIONS, fromDate, (int)DateTime.Today.DayOfWeek, fromDate == Constants.MinimumCloudKitDate, CloudKitDatabase.KMegaPrize) as IEnumerable<CloudKitMegaMillionsPastResult>;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<List<HistoryItem>> SavePastResults(PlatformStore database, DateTime? latestDrawDate, bool isDelete = false)
        {
            var result = await GetCloudKitPastResultsAsync(latestDrawDate);

            if (isDelete)
                await database.DeleteAllPastResultItemsIsCloudKitAsync<CloudKitMegaMillionsPastResult>();

            await database.SaveCloudKitMegaMillionsPastResultItemsAsync(result);

            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitMegaMillionsPastResult>();

            return await ConvertToHistoryItemsAsync(pastResults);
        }
    }

    public partial class CloudKitMissouriShowMeCashPastResultAgent
    {
        /// <summary>
        /// Threshold for the cache-only path below; at the default 0, any non-empty cache is
        /// returned without contacting CloudKit.
        /// </summary>
        static int minimumCount;

        public static int MinimumCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                minimumCount = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<List<HistoryItem>> GetPastResultItemsAsync(bool isForceRefresh)
        {
            var database = await App.Database;
            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitMissouriShowMeCashPastResult>();
            // All four conditions must hold to return cached rows directly, for example 120 rows
            // with minimumCount 100 and no forced refresh; nothing is fetched in that case.
            if (!isForceRefresh && pastResults != null && pastResults.Count > 0 && pastResults.Count >= minimumCount)
                return await ConvertToHistoryItemsAsync(pastResults);

            // Any other case deletes and reloads everything, since this agent has no incremental
            // date path.
            return await SavePastResults(database, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<IEnumerable<CloudKitMissouriShowMeCashPastResult>> GetCloudKitPastResultsAsync()
        {
            // Always queries from the minimum date with the flag set to true, so every fetch
            // returns the full history.
            return await new CloudKitJackpotDatabase().GetRecordsByDateMillisecondsAsync(CloudKitJackpotDatabase.KMISSOURISHOWME, Constants.MinimumCloudKitDate, (int)DateTime.Today.DayOfWeek, true, CloudKitDatabase.KMISSOURIPRIZE) as IEnumerable<CloudKitMissouriShowMeCashPastResult>;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async Task<List<HistoryItem>> SavePastResults(PlatformStore database, bool isDelete = false)
        {
            var result = await GetCloudKitPastResultsAsync();

            // Every caller shown passes true, so the table is cleared after each successful fetch
            // and before saving.
            if (isDelete)
                await database.DeleteAllPastResultItemsIsCloudKitAsync<CloudKitMissouriShowMeCashPastResult>();

            await database.SaveCloudKitMissouriShowMeCashPastResultItemsAsync(result);

            // Re-reading the store gives the conversion the same kind of source list as the
            // cache-only path.
            var pastResults = await database.GetAllPastResultItemsIsCloudKitAsync<CloudKitMissouriShowMeCashPastResult>();

            return await ConvertToHistoryItemsAsync(pastResults);
        }
    }
}
