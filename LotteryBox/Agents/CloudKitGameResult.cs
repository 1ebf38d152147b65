/*
 * Filters game results by game type and by prior history, then returns at most count items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Agents
{
    public partial class CloudKitGameResult
    {
        public CloudKitGameResult()
        {
        }

        public async Task<IEnumerable<GameResultItem>> GetMultipleWinnerGameResults(int count, int[] gameTypes)
        {
            List<GameResultItem> gameResultItems = new List<GameResultItem>();

            List<GameResultItem> filtered = gameResultItems;

            // When gameTypes is null or empty, no filtering happens and the first count items are
            // returned.
            if (gameTypes != null && gameTypes.Length > 0)
            {
                for (int i = 0; i < filtered.Count; i++)
                {
                    GameResultItem result = filtered[i];
                    bool existing = await CheckExistingInHistoryAndUserNumber(result);

                    // Drops an item when CheckExistingInHistoryAndUserNumber reports true or its
                    // GameId is absent from gameTypes.
                    if (existing || !gameTypes.Contains(result.GameId))
                    {
                        filtered.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the shifted next item from being
                        // skipped.
                        i--;
                    }
                }
            }

            return filtered.Take(count);
        }
    }
}
