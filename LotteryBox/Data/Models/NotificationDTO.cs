/*
 * Carries notification data in memory, joining setting fields with a date interval, a title and a
 * message; unlike the table models it carries no SQLite attributes.
 */
using System;

namespace LotteryBox.Data.Models
{
    public class NotificationDTO
    {
        public int Id { set; get; }
        public string ContainerName { set; get; }
        public int ContainerType { set; get; }
        public bool IsNotify { set; get; }
        public int GameType { set; get; }
        //Notification Date Interval Variables
        public DateTime StartDate { set; get; }
        public DateTime EndDate { set; get; }
        public int NotificationId { set; get; }
        public bool IsActive { set; get; }
        public DateTime AvailableDate { set; get; }
        public int RemindBeforeSeconds { set; get; }
        public int RepetitionNumber { set; get; }
        public string Title { set; get; }
        public string Message { set; get; }

        // The names the notification settings give the same values
        public int ID { get => Id; set => Id = value; }
        public int ParentCode { get => GameType; set => GameType = value; }
        public DateTime NotificationStartDate { get => StartDate; set => StartDate = value; }
        public DateTime NotificationEndDate { get => EndDate; set => EndDate = value; }
        public DateTime LastModified { set; get; }
    }
}
