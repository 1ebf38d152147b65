namespace LotteryBox.IContracts
{
    /// <summary>
    /// Local notifications, sent by the platform (iOS: LocalNotification)
    /// </summary>
    public interface ILocalNotification
    {
        /// <summary>
        /// requestId names the request handed to the platform, apart from the title shown.
        /// </summary>
        void SendLocalNotification(string title, string description, int iconID, string requestId, string subtitle);
    }
}
