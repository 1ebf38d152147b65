/*
 * Posts a non-repeating local notification with the given title, body and default sound, due
 * almost at once. The request id identifies it in the shared notification center, so a new request
 * with the id of a pending one replaces it.
 */
using Foundation;
using UIKit;
using LotteryBox.Data;
using SQLite;
using LotteryBox.IContracts;
using LotteryBox.iOS.Services;
using UserNotifications;

[assembly: Xamarin.Forms.Dependency(typeof(LocalNotification))]
namespace LotteryBox.iOS.Services
{
    public class LocalNotification : ILocalNotification
    {
        public LocalNotification()
        {
        }

        public void SendLocalNotification(string title, string description, int iconID, string requestId, string subtitle)
        {

            var content = new UNMutableNotificationContent();
            content.Title = title;
            content.Body = description;
            content.Sound = UNNotificationSound.Default;
            // The interval is in seconds, so .1 means 100 ms; it must be above zero, and false
            // means it fires once.
            var trigger = UNTimeIntervalNotificationTrigger.CreateTrigger(.1, false);

            // Given the identifier, create a notification request and add it to the shared notification center.
            var request = UNNotificationRequest.FromIdentifier(requestId, content, trigger);
            UNUserNotificationCenter.Current.AddNotificationRequest(request, err =>
            {
                if (err != null)
                {

                }
            });
        }
    }
}
