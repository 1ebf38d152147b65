/*
 * Reads the stored purchases into display categories with the days left of a one-month term,
 * answers fixed texts for a game's history limits, and records a pool member as a pool's manager.
 * A single shared instance is exposed through Instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;

namespace LotteryBox.Models
{
    /// <summary>The user's subscriptions (kept in the store's AppSubscription rows), a month long from their transaction date</summary>
    public class ManageSubscription
    {
        public static ManageSubscription Instance { get; } = new ManageSubscription();

        public async Task<ObservableCollection<Category>> GetAllScriptions()
        {
            var subscriptions = await App.Database.GetPurchaseItemsAsync();
            return new ObservableCollection<Category>(subscriptions.Select(s =>
            {
                // Days run from today's UTC date to the transaction date plus one month: 2 gives
                // "2", 0 gives "Today", and -1 or less gives "Expired"; a ProductId that is not a
                // whole number gives GameId -1.
                var days = (s.TransactionDateUtc.AddMonths(1).Date - DateTime.UtcNow.Date).Days;
                return new Category
                {
                    Name = s.Name,
                    GameId = int.TryParse(s.ProductId, out var gameId) ? gameId : -1,
                    RemaingDays = days < 0 ? "Expired" : days == 0 ? "Today" : days.ToString()
                };
            }));
        }

        /// <summary>
        /// The answer is isLastDay as passed; gameId is not read.
        /// </summary>
        public bool GetHasExpiredStatus(int gameId, bool isLastDay) => isLastDay;

        public string GetGameTypeText(int gameId) => ((GameType)gameId).ToString();

        public string GetHistoryDateText(int gameId, bool isExpired = false) => isExpired ? "History:" : "History since:";

        public string GetHistoryDateLimit(int gameId, bool isExpired = false) => isExpired ? "the latest draw only" : "every draw";

        /// <summary>Makes the member the pool's manager entry for its game (a PoolMember row of Type "Manager", dated by the game)</summary>
        public async Task CreateCurrentManager(LotteryBox.Data.Models.PoolMember member, string poolName)
        {
            // The pool must match both the name and the member's game id; with no match the member
            // is left unchanged and nothing is stored.
            var pool = App.Database.GetPoolList().FirstOrDefault(p => p.Name == poolName && p.GameType == member.GameDetail.GameId);
            if (pool == null)
                return;
            member.PoolId = pool.Id;
            member.Type = "Manager";
            member.Status = member.GameDetail.Name;
            member.CreatedAt = member.GameDetail.GameDate;
            await App.Database.AddPoolMember(member);
        }
    }
}
