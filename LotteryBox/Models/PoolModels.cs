using System.Collections.Generic;
using LotteryBox.Data.Models;

namespace LotteryBox.Models
{
    /// <summary>The app's own events that show a notification</summary>
    public enum AppNotification
    {
        /// <summary>
        /// Checking is the default, so an unset AppNotification reads as Checking.
        /// </summary>
        Checking,
        Deleted_Pool
    }
}

namespace LotteryBox.Models.Shared
{
    /// <summary>A notification sent to the push-storage token of the device</summary>
    public class Notification
    {
        /// <summary>
        /// Both values are stored as given, without checks. The get-only properties keep them fixed
        /// after construction.
        /// </summary>
        public Notification(NotificationDTO notification, string storageToken)
        {
            Content = notification;
            StorageToken = storageToken;
        }

        public NotificationDTO Content { get; }

        public string StorageToken { get; }
    }
}

namespace LotteryBox.Models.History
{
    /// <summary>A pool's draw: the pool's numbers and the numbers drawn for its game</summary>
    public class PseudoDraw
    {
        /// <summary>
        /// Once set, this overrides the text built from Winners. Setting it back to null restores
        /// that text.
        /// </summary>
        string _WinningNumbers;

        /// <summary>The pool's numbers, joined by "-"</summary>
        public string Numbers { get; set; }

        /// <summary>The numbers drawn, in draw order</summary>
        public List<int> Winners { get; set; } = new List<int>();

        /// <summary>The drawn numbers joined by "-", or what the draw set instead ("No Draw")</summary>
        public string WinningNumbers
        {
            // For example, Winners [3, 14, 27] gives "3-14-27", and an empty list gives "".
            get => _WinningNumbers ?? string.Join("-", Winners);
            set => _WinningNumbers = value;
        }
    }
}
