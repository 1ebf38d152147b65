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
    }
}
