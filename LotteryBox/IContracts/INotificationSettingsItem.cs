using System;

namespace LotteryBox.IContracts
{
    /// <summary>
    /// A game's notification setting: the dates between which its notifications are sent
    /// </summary>
    public interface INotificationSettingsItem
    {
        /// <summary>
        /// Start of the window; NotificationEndDate closes it.
        /// </summary>
        DateTime NotificationStartDate { get; set; }

        DateTime NotificationEndDate { get; set; }
    }
}
