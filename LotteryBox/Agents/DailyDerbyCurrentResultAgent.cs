/*
 * Provides the latest Daily Derby draw as a CurrentResult, read either from the store or from the
 * CloudKit game table, and as a priced HistoryItem. GetLastDailyDerbyAsync resolves the database
 * via LotteryDatabase.DatabaseFunction, reads the last result and hands it to
 * CurrentResultToHistoryItem, which resolves the database again before looking up the prize. The
 * CurrentResult readers rely on the PlatformStore the caller passes. A null database means a null
 * result.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public class DailyDerbyCurrentResultAgent
    {
        public async Task<CurrentResult> GetLastDailyDerbyFromCloudkitGameTableAsync(PlatformStore database)
        {
            if (database != null)
            {
                CloudKitGame lastDailyDerby = await database.GetLastDailyDerbyFromCloudKitGameTableAsync();

                // Uses the general GetCurrentResult conversion; a null row gives null.
                return lastDailyDerby?.GetCurrentResult();
            }

            return null;
        }

        public async Task<CurrentResult> GetLastDailyDerbyCurrentResultAsync(PlatformStore database)
        {
            if (database != null)
            {
                return await database.GetLastDailyDerbyAsync();
            }

            return null;
        }

        public async Task<HistoryItem> GetLastDailyDerbyAsync()
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (database != null)
            {
                CurrentResult dailyDerbyResult = await database.GetLastDailyDerbyAsync();

                return await CurrentResultToHistoryItem(dailyDerbyResult);
            }

            return null;
        }

        public async Task<HistoryItem> CurrentResultToHistoryItem(CurrentResult currentResult)
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (currentResult != null && database != null)
            {
                int prize = 0;

                // Only more than two matches get a looked-up prize: for example, Matched 3 queries
                // GetPrizeAsync, while Matched 2 keeps 0.
                if (currentResult.Matched > 2)
                    prize = await database.GetPrizeAsync(
                        currentResult.GameId,
                        currentResult.Jackpot,
                        currentResult.Matched);

                return currentResult.ToHistoryItem(prize, false);
            }

            return null;
        }
    }
}
