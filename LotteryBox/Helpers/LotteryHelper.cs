using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    /// <summary>The draws left on the billing card, and the short messages shown to the user.</summary>
    public static class LotteryHelper
    {
        /// <summary>The draws left on the billing card: a draw takes one, a draw that could not be made gives it back.</summary>
        public static int DrawCounter { get; set; }

        /// <summary>Set once a draw has changed DrawCounter.</summary>
        public static bool CounterModified { get; set; }

        /// <summary>Shows a short message over the visible page; callers may be on any thread.</summary>
        public static void ShowToast(string message, ToastLength length) => ShowAlert(message);

        /// <summary>Shows a notification's text ("title: message") as a local notification of the device.</summary>
        public static void ShowNotification(string message)
            => DependencyService.Get<IContracts.ILocalNotification>().SendLocalNotification(message, null, 0, System.Guid.NewGuid().ToString(), null);

        /// <summary>
        /// Posts to the main thread, so it returns before the alert shows; the title is null, so
        /// only the message appears.
        /// </summary>
        static void ShowAlert(string message) =>
            Device.BeginInvokeOnMainThread(() => DependencyService.Get<IContracts.IDialogService>().ShowAlert(null, message));

        /// <summary>Delivers a notification for the device's push-storage token: it is shown here and kept in the notification history.</summary>
        public static void SendNotification(Models.Shared.Notification notification, Data.PlatformStore database)
        {
            // Title and message are joined as "title: message", e.g. "Draw: 1-2-3".
            ShowNotification(notification.Content.Title + ": " + notification.Content.Message);
            // The history keeps the notification's content as received, not the joined text.
            database.SaveNotificationHistory(new Data.Models.NotificationHistory(notification.Content));
        }
    }
}
