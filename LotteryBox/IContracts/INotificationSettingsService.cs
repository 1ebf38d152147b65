using System.Threading.Tasks;

namespace LotteryBox.IContracts
{
    /// <summary>
    /// Whether the user allows the app's notifications (iOS: NotificationSettingsService)
    /// </summary>
    public interface INotificationSettingsService
    {
        /// <summary>
        /// Awaited before sending notifications; true when the user allows them.
        /// </summary>
        Task<bool> requestPermissions();
    }
}
