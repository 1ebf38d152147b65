/*
 * Lets callers request game info with a Purchase instead of its id.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Agents;
using LotteryBox.Common;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public partial class GameInfoAgent
    {
        async Task<GameInfo> GetGameInfo(
            Purchase currentGame,
            bool isGetResults = false,
            bool isForceRefresh = false)
        {
            // Forwards the purchase's PurchaseId and both flags unchanged. A null currentGame
            // throws before the forwarded call is made.
            return await GetGameInfo(currentGame.PurchaseId, isGetResults, isForceRefresh);
        }
        
    }
}
