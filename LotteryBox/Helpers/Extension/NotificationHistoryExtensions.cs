/*
 * Turns stored notification records into the two shapes the pages show. ConvertToView copies one
 * NotificationHistory field by field into a NotificationHistoryItem and looks up its LotteryGame
 * by game type. GenerateHistoryItems reads the pool's notifications from the store, keeps those
 * whose id is listed, and puts one HistoryItem draw per kept record into the bag. The two methods
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Helpers.Extension
{
    public static class NotificationHistoryExtensions
    {
        /// <summary>The notification as the pool's notification list shows it</summary>
        public static NotificationHistoryItem ConvertToView(this NotificationHistory item) => new NotificationHistoryItem
        {
            ID = item.Id,
            Message = item.Message,
            DrawDate = item.DrawDate,
            ContainerName = item.ContainerName,
            Ball1 = item.Ball1,
            Ball2 = item.Ball2,
            Ball3 = item.Ball3,
            Ball4 = item.Ball4,
            Ball5 = item.Ball5,
            Ball6 = item.Ball6,
            BonusBall = item.BonusNumber,
            MegaBall1 = item.MegaBall1,
            MegaBall2 = item.MegaBall2,
            Racetime = item.RaceTime,
            GameType = item.GameType,
            IsRead = item.IsRead,
            IssueDate = item.NotificationDate,
            Expires = item.Expires,
            UnreadMessages = item.UnreadMessages,
            LotteryGame = LotteryGame.Get(item.GameType),
        };

        /// <summary>Fills the bag with the draws of the pool's notifications that the ids name</summary>
        public static async Task GenerateHistoryItems(this ObservableRangeCollection<HistoryItem> bag, PlatformStore database, IPoolItemDetail pool, List<int> notificationIds)
        {
            // Every notification of the pool is loaded and filtered here. A listed id with no
            // matching record is skipped, a repeated id adds nothing extra, and an empty list
            // leaves the bag with no items.
            var notifications = (await database.GetNotificationsAsync(pool.PoolName)).Where(n => notificationIds.Contains(n.Id));
            // DrawDate is stored as text and parsed with the current culture. When it is null,
            // empty or unparsable, the notification's own date stands in for it. ToList fixes the
            // items before they go into the bag.
            bag.ReplaceRange(notifications.Select(n => new HistoryItem
            {
                Id = n.Id,
                DrawDate = DateTime.TryParse(n.DrawDate, out var drawDate) ? drawDate : n.NotificationDate,
                BallNumber1 = n.Ball1,
                BallNumber2 = n.Ball2,
                BallNumber3 = n.Ball3,
                BallNumber4 = n.Ball4,
                BallNumber5 = n.Ball5,
                BallNumber6 = n.Ball6,
                MegaBallNumber = n.MegaBall1,
                MegaBallNumber2 = n.MegaBall2,
                BonusBall = n.BonusNumber,
                RaceTime = n.RaceTime,
                GameType = n.GameType,
            }).ToList());
        }
    }
}
