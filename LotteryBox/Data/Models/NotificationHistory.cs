/*
 * Stores each notification entry as a sqlite-net row, with its message, drawn numbers and a read
 * flag. Rows come either from sqlite-net through the empty constructor or from a NotificationDTO,
 * and the alias properties marked Ignore expose the same columns under other names without adding
 * columns.
 */
using SQLite;
using System;

namespace LotteryBox.Data.Models
{
    public class NotificationHistory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string Message { get; set; }
        [NotNull]
        public DateTime NotificationDate { get; set; }
        [NotNull]
        public string DrawDate { get; set; }
        [NotNull]
        public string ContainerName { get; set; }
        [NotNull]
        public string Ball1 { get; set; }
        [NotNull]
        public string Ball2 { get; set; }
        [NotNull]
        public string Ball3 { get; set; }
        [NotNull]
        public string Ball4 { get; set; }
        [NotNull]
        public string Ball5 { get; set; }
        [NotNull]
        public string Ball6 { get; set; }
        [NotNull]
        public string MegaBall1 { get; set; }
        [NotNull]
        public string MegaBall2 { get; set; }
        [NotNull]
        public bool IsRead { get; set; }
        [NotNull]
        public int GameType { get; set; }
        public string RaceTime { get; set; }
        public string BonusNumber { get; set; }
        public int NotificationId { get; set; }

        /// <summary>
        /// sqlite-net needs a public parameterless constructor to create objects when it reads rows
        /// back.
        /// </summary>
        public NotificationHistory()
        {
        }

        /// <summary>The history entry of a notification shown on the device</summary>
        public NotificationHistory(NotificationDTO notification)
        {
            Message = notification.Title + ": " + notification.Message;
            // DrawDate is taken from this same instant, so the two agree on the local day, written
            // as year, month and day joined by dashes.
            NotificationDate = DateTime.Now;
            DrawDate = NotificationDate.ToString("yyyy-MM-dd");
            // The NotNull columns reject null, so a missing container name and all eight ball
            // fields become empty strings; RaceTime and BonusNumber stay null.
            ContainerName = notification.ContainerName ?? string.Empty;
            Ball1 = Ball2 = Ball3 = Ball4 = Ball5 = Ball6 = MegaBall1 = MegaBall2 = string.Empty;
            GameType = notification.GameType;
            // This takes the DTO's NotificationId, not its Id.
            NotificationId = notification.NotificationId;
        }
        // The names the notification lists give the same columns
        [Ignore]
        public int ID { get => Id; set => Id = value; }
        [Ignore]
        public DateTime IssueDate { get => NotificationDate; set => NotificationDate = value; }
        [Ignore]
        public int GameID { get => GameType; set => GameType = value; }
        [Ignore]
        public string GameDate { get => DrawDate; set => DrawDate = value; }
        [Ignore]
        public int Number => Id;
        [Ignore]
        public int Number2 => NotificationId;

        /// <summary>The day after which the notification is no longer listed.</summary>
        public DateTime Expires { get; set; }
        public int UnreadMessages { get; set; }
    }
}
