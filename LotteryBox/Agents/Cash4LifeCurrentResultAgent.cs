/*
 * Supplies the last Cash4Life draw in three forms: a CurrentResult converted from the CloudKit
 * game table, the CurrentResult held in the store, and a HistoryItem priced through
 * CurrentResultToHistoryItem. The first two use the PlatformStore passed in. The HistoryItem path
 * resolves the database through LotteryDatabase.DatabaseFunction, once in GetLastCash4LifeAsync
 * and again inside the conversion. A null database at any step makes the method return null.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public class Cash4LifeCurrentResultAgent
    {
        public async Task<CurrentResult> GetLastCash4LifeFromCloudkitGameTableAsync(PlatformStore database)
        {
            if (database != null)
            {
                CloudKitGame lastCash4Life = await database.GetLastCash4LifeFromCloudKitGameTableAsync();

                // With the null-conditional call, no CloudKit row means a null result.
                return lastCash4Life?.GetCash4LifeCurrentResult();
            }

            return null;
        }

        public async Task<CurrentResult> GetLastCash4LifeCurrentResultAsync(PlatformStore database)
        {
            if (database != null)
            {
                return await database.GetLastCash4LifeAsync();
            }

            return null;
        }

        public async Task<HistoryItem> GetLastCash4LifeAsync()
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (database != null)
            {
                CurrentResult cash4LifeResult = await database.GetLastCash4LifeAsync();

                return await CurrentResultToHistoryItem(cash4LifeResult);
            }

            return null;
        }

        public async Task<HistoryItem> CurrentResultToHistoryItem(CurrentResult currentResult)
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (currentResult != null && database != null)
            {
                int prize = 0;

                // A prize lookup needs more than two matches; otherwise the history item records
                // 0.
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
