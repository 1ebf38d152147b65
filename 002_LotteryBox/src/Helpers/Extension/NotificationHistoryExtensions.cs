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
    }
}
