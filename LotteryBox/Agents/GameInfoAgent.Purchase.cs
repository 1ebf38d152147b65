/*
 * Builds a GameInfo from the stored purchase with the given id by copying its game fields. When
 * results are asked for, it also attaches the stored lottery result with the newest draw date as a
 * HistoryItem.
 */
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public partial class GameInfoAgent
    {
        /// <summary>
        /// The information of the game bought with the purchase id, with its latest draw when isGetResults
        /// </summary>
        async Task<GameInfo> GetGameInfo(string purchaseId, bool isGetResults, bool isForceRefresh)
        {
            // Both a null purchase list and an id with no match end in null for the caller.
            var purchase = (await App.Database.GetPurchases())?.FirstOrDefault(p => p.PurchaseId == purchaseId);
            if (purchase == null)
                return null;

            // IsCustomGame is derived, not stored: any CustomGameType other than 0 marks the game
            // as custom.
            var gameInfo = new GameInfo
            {
                GameName = purchase.GameName,
                GameType = purchase.GameType,
                CustomGameType = purchase.CustomGameType,
                IsCustomGame = purchase.CustomGameType != 0,
                IsActive = purchase.IsActive,
                IsFeatureWithinGame = purchase.IsFeatureWithinGame,
                NeedsNotifications = purchase.NeedsNotification
            };

            // Results are sorted newest first, so FirstOrDefault picks the latest draw. When
            // isGetResults is false, or no results are stored, Result stays unset.
            var result = isGetResults ? (await App.Database.GetLotteryResult(purchase.GameType))?.OrderByDescending(r => r.DrawDate).FirstOrDefault() : null;
            if (result != null)
                gameInfo.Result = new HistoryItem
                {
                    GameType = result.GameType, DrawDate = result.DrawDate,
                    BallNumber1 = result.Ball1, BallNumber2 = result.Ball2, BallNumber3 = result.Ball3,
                    BallNumber4 = result.Ball4, BallNumber5 = result.Ball5, BallNumber6 = result.Ball6,
                    MegaBallNumber = result.MegaBall1, MegaBallNumber2 = result.MegaBall2,
                    PowerPlayNumber = result.PowerPlay, BonusBall = result.BonusBall, RaceTime = result.RaceTime,
                    Horse1Name = result.Horse1Name, Horse2Name = result.Horse2Name, Horse3Name = result.Horse3Name
                };

            // The info is returned even without a result, so callers must allow a null Result.
            return gameInfo;
        }
    }
}
