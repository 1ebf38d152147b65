/*
 * Stores a per-container notification setting as a sqlite-net row: which container and game it
 * covers, whether it is on, and the start date, repeat, hour-and-minute window and reminder values
 * that go with it.
 */
using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class Notification
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string ContainerName { get; set; }
        [NotNull]
        public int ContainerType { get; set; }
        [NotNull]
        public bool IsNotify { get; set; }
        [NotNull]
        public int GameType { get; set; }
        public DateTime StartDate { get; set; }
        public int RepeatInterval { get; set; }
        public int RepeatType { get; set; }
        public int StartHour { get; set; }
        public int StartMinute { get; set; }
        public int EndHour { get; set; }
        public int EndMinute { get; set; }
        public int RemindBeforeSeconds { get; set; }
        public int RepetitionNumber { get; set; }
    }
}
