/*
 * Reads the newest CA Fantasy 5 draw, either from the local result store or from the CloudKit game
 * table, and can turn a result into a HistoryItem with its prize. GetLastCAFantasy5Async gets the
 * database from LotteryDatabase.DatabaseFunction, reads the last result and passes it to
 * CurrentResultToHistoryItem, which fetches the database a second time for the prize lookup. The
 * other two readers use a PlatformStore supplied by the caller. A null database makes every method
 * return null.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public class CAFantasy5CurrentResultAgent
    {
        public async Task<HistoryItem> GetLastCAFantasy5Async()
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (database != null)
            {
                CurrentResult cAFantasy5Result = await database.GetLastCAFantasy5Async();

                return await CurrentResultToHistoryItem(cAFantasy5Result);
            }

            return null;
        }

        public async Task<CurrentResult> GetLastCAFantasy5CurrentResultAsync(PlatformStore database)
        {
            if (database != null)
            {
                return await database.GetLastCAFantasy5Async();
            }

            return null;
        }

        public async Task<CurrentResult> GetLastCAFantasy5CurrentResultFromCloudkitGameTableAsync(PlatformStore database)
        {
            if (database != null)
            {
                CloudKitGame lastCAFantasy5 = await database.GetLastCAFantasy5FromCloudKitGameTableAsync();

                // A missing CloudKit row gives null instead of a converted result.
                return lastCAFantasy5?.GetCAFantasy5CurrentResult();
            }

            return null;
        }

        public async Task<HistoryItem> CurrentResultToHistoryItem(CurrentResult currentResult)
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (currentResult != null && database != null)
            {
                int prize = 0;

                // Three or more matches trigger a prize lookup; at two matches the prize stays 0.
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
