/*
 * Retrieves the latest CA SuperLotto result and shapes it for display as a HistoryItem. Two
 * readers take a PlatformStore from the caller: one returns the stored CurrentResult directly, the
 * other converts the last CloudKit game row with GetCASuperLottoCurrentResult.
 * GetLastCASuperLottoAsync opens the database itself and then calls CurrentResultToHistoryItem,
 * which opens it again for the prize. Each method returns null if its database is null.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public class CASuperLottoCurrentResultAgent
    {
        public async Task<HistoryItem> GetLastCASuperLottoAsync()
        {
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (database != null)
            {
                CurrentResult cASuperLottoResult = await database.GetLastCASuperLottoAsync();

                return await CurrentResultToHistoryItem(cASuperLottoResult);
            }

            return null;
        }

        public async Task<CurrentResult> GetLastCASuperLottoCurrentResultAsync(PlatformStore database)
        {
            if (database != null)
            {
                return await database.GetLastCASuperLottoAsync();
            }

            return null;
        }

        public async Task<CurrentResult> GetLastCASuperLottoCurrentResultFromCloudkitGameTableAsync(PlatformStore database)
        {
            if (database != null)
            {
                CloudKitGame lastCASuperLotto = await database.GetLastCASuperLottoFromCloudKitGameTableAsync();

                return lastCASuperLotto?.GetCASuperLottoCurrentResult();
            }

            return null;
        }

        public async Task<HistoryItem> CurrentResultToHistoryItem(CurrentResult currentResult)
        {
            // The database is fetched here rather than passed in, and a null result or a null
            // database each give null.
            PlatformStore database = await LotteryDatabase.DatabaseFunction();

            if (currentResult != null && database != null)
            {
                int prize = 0;

                // Example: Matched 4 calls GetPrizeAsync with the game id, jackpot and 4, while
                // Matched 0 to 2 leaves prize 0.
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
