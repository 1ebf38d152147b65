/*
 * Stores one start-to-end date range for a notification as a sqlite-net row, linked by
 * NotificationId and ContainerName and switched on or off through IsActive.
 */
using SQLite;
using System;

namespace LotteryBox.Data.Models
{
    public class NotificationDateInterval
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public DateTime StartDate { get; set; }
        [NotNull]
        public DateTime EndDate { get; set; }
        [NotNull]
        public int NotificationId { get; set; }
        [NotNull]
        public string ContainerName { get; set; }
        [NotNull]
        public bool IsActive { get; set; }
    }
}
