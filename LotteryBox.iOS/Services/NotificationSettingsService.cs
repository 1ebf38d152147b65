using System;
using UserNotifications;
using LotteryBox.IContracts;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(LotteryBox.iOS.Services.NotificationSettingsService))]

namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// Notification settings service iOS
    /// </summary>
    public class NotificationSettingsService : INotificationSettingsService
    {
        /// <summary>
        /// async check request permissions
        /// </summary>
        /// <returns></returns>
        async public Task<bool> requestPermissions()
        {
            // Only reads the current settings and never shows the permission prompt; on iOS 10 and
            // later permission counts only when alerts, badges and sounds are all enabled.
            if (UIKit.UIDevice.CurrentDevice.CheckSystemVersion(10, 0))
            {
                var settings = await UNUserNotificationCenter.Current.GetNotificationSettingsAsync();

                // Already got permission?
                return (settings.AlertSetting == UNNotificationSetting.Enabled
                    && settings.BadgeSetting == UNNotificationSetting.Enabled
                    && settings.SoundSetting == UNNotificationSetting.Enabled
                    );
            }
            else // even below iOS 10 you should check user settings for notifications
            {
                // Before iOS 10, any granted notification type at all counts as permission.
                var notificationSettings = UIKit.UIApplication.SharedApplication.CurrentUserNotificationSettings;
                return notificationSettings.Types != UIKit.UIUserNotificationType.None;
            }
        }
    }
}
