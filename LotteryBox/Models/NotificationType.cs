namespace LotteryBox.Models
{
    /// <summary>
    /// When a game's notification is sent: at its draw time (keno games) or at the official results time
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// DrawTime is the default, so an unset NotificationType reads as DrawTime.
        /// </summary>
        DrawTime,
        OfficialTime
    }
}
