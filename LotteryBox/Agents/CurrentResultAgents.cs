/*
 * Loads, refreshes and reshapes the stored current-result record of six lottery games, with one
 * agent class per game and no fields or shared state. Every agent follows one path: it reads the
 * record for the game's id from PlatformStore, hands it to the game's Properties class to fetch
 * the latest winning numbers, optionally sends it through SaveDataIncrement, and then copies it
 * into a HistoryItem tagged with the game's GameType. The cached read path skips the online step
 * and maps the record as stored. The two Missouri agents copy Number6 but not Number7 into the
 * HistoryItem, while the other four copy both.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Extensions;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    /// <summary>
    /// Serves the MegaMillions record, whose id comes from
    /// MegaMillionsPlusProperties.GetCurrentResultId, so the cached reads and the online refresh
    /// act on the same row. The five classes below repeat this layout with their own id source,
    /// fetcher and GameType, so a change to the flow has to be made in all six.
    /// </summary>
    public class MegaMillionsCurrentResultAgent
    {
        /// <summary>
        /// Entry point for callers that have no open store. It connects on every call and then
        /// delegates to the overload, so repeated calls open repeated connections. Pass an existing
        /// PlatformStore to the overload to reuse one.
        /// </summary>
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        /// <summary>
        /// Returns the record exactly as stored, with no online refresh. GetHistoryItem reads
        /// properties of the fetched record, so if the store yields null for this id, the call
        /// throws a NullReferenceException rather than returning an empty item.
        /// </summary>
        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(MegaMillionsPlusProperties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        /// <summary>
        /// Unlike GetCachedAsync, this returns the stored CurrentResult itself rather than a
        /// HistoryItem. That lets SaveCurrentResultAsync refresh and reuse the same object.
        /// </summary>
        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(MegaMillionsPlusProperties.GetCurrentResultId());
        }

        /// <summary>
        /// The order of steps matters: read the stored record, refresh it online, then send the
        /// increment and map it. Sending before the refresh would send the cached numbers. The only
        /// store call after the read is SaveDataIncrement, and it runs only when sendIncrement is
        /// true.
        /// </summary>
        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            // The returned value is discarded, and the method goes on with the currentResult
            // instance it passed in. The fetched numbers must therefore land on that object for
            // the increment and the HistoryItem to see them.
            await GetOnlineAsync(database, currentResult);

            // When sendIncrement is false, the refreshed numbers reach only the returned
            // HistoryItem.
            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.MegaMillions, currentResult);

            return GetHistoryItem(currentResult);
        }

        /// <summary>
        /// Passes the record to the game's fetcher and returns that same reference, not a new
        /// object.
        /// </summary>
        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await MegaMillionsPlusProperties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        /// <summary>
        /// Builds a new HistoryItem from part of the record. The GameType enum is cast to int, and
        /// DrawDate, Number6, Number7 and WinningLocations are copied across. For example, a record
        /// with draw date D becomes an item with GameType (int)GameType.MegaMillions and DrawDate
        /// D.
        /// </summary>
        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.MegaMillions,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                Number7 = currentResult.Number7,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }

    /// <summary>
    /// Same flow for LuckyForLife, keyed by LuckyForLifePlusProperties' id and tagged
    /// GameType.LuckyForLife in both the increment and the HistoryItem.
    /// </summary>
    public class LuckyForLifeCurrentResultAgent
    {
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(LuckyForLifePlusProperties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(LuckyForLifePlusProperties.GetCurrentResultId());
        }

        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            await GetOnlineAsync(database, currentResult);

            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.LuckyForLife, currentResult);

            return GetHistoryItem(currentResult);
        }

        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await LuckyForLifePlusProperties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.LuckyForLife,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                Number7 = currentResult.Number7,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }

    /// <summary>
    /// EuroJackpot agent. Its id and fetcher come from EuroJackpotProperties, which has no Plus in
    /// its name, unlike the first two.
    /// </summary>
    public class EuroJackpotCurrentResultAgent
    {
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(EuroJackpotProperties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(EuroJackpotProperties.GetCurrentResultId());
        }

        /// <summary>
        /// The increment is tagged GameType.EuroJackpot, the same tag GetHistoryItem uses, so both
        /// outputs name the same game.
        /// </summary>
        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            await GetOnlineAsync(database, currentResult);

            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.EuroJackpot, currentResult);

            return GetHistoryItem(currentResult);
        }

        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await EuroJackpotProperties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.EuroJackpot,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                Number7 = currentResult.Number7,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }

    /// <summary>
    /// NCCash5 agent. The class name and GameType use NCCash5, while the id and fetcher come from
    /// NorthCarolinaCash5Properties.
    /// </summary>
    public class NCCash5CurrentResultAgent
    {
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(NorthCarolinaCash5Properties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(NorthCarolinaCash5Properties.GetCurrentResultId());
        }

        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            await GetOnlineAsync(database, currentResult);

            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.NCCash5, currentResult);

            return GetHistoryItem(currentResult);
        }

        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await NorthCarolinaCash5Properties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.NCCash5,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                Number7 = currentResult.Number7,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }

    /// <summary>
    /// MissouriLotto agent. It follows the same flow as the classes above and differs only in
    /// GetHistoryItem, which leaves out Number7.
    /// </summary>
    public class MissouriLottoCurrentResultAgent
    {
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(MissouriLottoProperties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(MissouriLottoProperties.GetCurrentResultId());
        }

        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            await GetOnlineAsync(database, currentResult);

            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.MissouriLotto, currentResult);

            return GetHistoryItem(currentResult);
        }

        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await MissouriLottoProperties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        /// <summary>
        /// Number7 is not set here, so the returned HistoryItem keeps whatever default its Number7
        /// has, even when the fetched record holds a value. Code that reads Number7 from history
        /// items cannot assume it is filled for this game.
        /// </summary>
        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.MissouriLotto,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }

    /// <summary>
    /// MissouriShowMeCash agent. Its GameType member is named MOShowMeCash and is used in both
    /// SaveDataIncrement and GetHistoryItem.
    /// </summary>
    public class MissouriShowMeCashCurrentResultAgent
    {
        public async Task<HistoryItem> GetCachedAsync()
        {
            // Get our data store.
            var database = await PlatformStore.ConnectAsync();

            return await GetCachedAsync(database);
        }

        public async Task<HistoryItem> GetCachedAsync(PlatformStore database)
        {
            // Get our record for the current result
            var currentResult = await database.GetCurrentResult(MissouriShowMeCashProperties.GetCurrentResultId());

            return GetHistoryItem(currentResult);
        }

        public async Task<CurrentResult> GetCachedCurrentResultAsync(PlatformStore database)
        {
            // Get our record for the current result
            return await database.GetCurrentResult(MissouriShowMeCashProperties.GetCurrentResultId());
        }

        public async Task<HistoryItem> SaveCurrentResultAsync(PlatformStore database, bool sendIncrement)
        {
            var currentResult = await GetCachedCurrentResultAsync(database);

            await GetOnlineAsync(database, currentResult);

            if (sendIncrement == true)
                await database.SaveDataIncrement(GameType.MOShowMeCash, currentResult);

            return GetHistoryItem(currentResult);
        }

        async Task<CurrentResult> GetOnlineAsync(PlatformStore database, CurrentResult currentResult)
        {
            // Get our online record
            await MissouriShowMeCashProperties.GetCurrentWinningNumbersAsync(currentResult);

            return currentResult;
        }

        /// <summary>
        /// Like the MissouriLotto mapping, this copies Number6 but not Number7, so history items
        /// for this game carry one extra number rather than two.
        /// </summary>
        public HistoryItem GetHistoryItem(CurrentResult currentResult)
        {
            return new HistoryItem
            {
                GameType = (int)GameType.MOShowMeCash,
                DrawDate = currentResult.DrawDate,
                Number6 = currentResult.Number6,
                WinningLocations = currentResult.WinningLocations
            };
        }
    }
}
