/*
 * Describes one message row kept by sqlite-net. Id is assigned on insert, and the [NotNull]
 * attributes mark columns that refuse null. The [Ignore] aliases read and write the same backing
 * properties without adding columns of their own, so setting CategoryID changes ContentType and
 * setting PostDate changes NotificationDate.
 */
using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class AppMessage
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public string Title { get; set; }

        [NotNull]
        public string Message { get; set; }

        [NotNull]
        public bool IsNotify { get; set; }

        [NotNull]
        public bool IsRead { get; set; }

        [NotNull]
        public DateTime NotificationDate { get; set; }

        [NotNull]
        public int ContentType { get; set; }

        public string Uri { get; set; }

        // The names the messages list (AppMessagesViewModel) gives the same columns
        [Ignore]
        public int AppMessageID { get => Id; set => Id = value; }
        [Ignore]
        public int CategoryID { get => ContentType; set => ContentType = value; }
        [Ignore]
        public string MessageDetail { get => Message; set => Message = value; }
        [Ignore]
        public DateTime PostDate { get => NotificationDate; set => NotificationDate = value; }

        /// <summary>The rest of a message longer than 255 characters.</summary>
        public string MessageDetail1 { get; set; }
        /// <summary>
        /// Unlike the fields above, AppID, GameID and ExpireDate carry no NotNull attribute, and
        /// Uri and MessageDetail1 may stay null.
        /// </summary>
        public int AppID { get; set; }
        public int GameID { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
