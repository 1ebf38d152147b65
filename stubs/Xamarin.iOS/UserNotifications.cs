// Stand-in for Xamarin.iOS's UserNotifications: a notification center that keeps the requests added to it
// (the text device shows each one once and `open N` taps it) and whose delegate the app sets. Notification
// settings answer: all enabled.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Foundation;

namespace UserNotifications
{
    public class UNUserNotificationCenter : NSObject
    {
        public static UNUserNotificationCenter Current { get; } = new UNUserNotificationCenter();

        public UNUserNotificationCenterDelegate Delegate { get; set; }

        /// <summary>The requests added, in order.</summary>
        public List<UNNotificationRequest> Requests { get; } = new List<UNNotificationRequest>();

        public void AddNotificationRequest(UNNotificationRequest request, Action<NSError> completionHandler)
        {
            // Every request is kept at once, in order, whatever its trigger, and one with a
            // repeated identifier is added beside the old one. iOS delivers when the trigger fires
            // and replaces a pending request with the same identifier.
            lock (Requests) Requests.Add(request);
            // The handler runs synchronously with no error, not later on a background queue as iOS
            // does.
            completionHandler?.Invoke(null);
        }

        public Task<UNNotificationSettings> GetNotificationSettingsAsync() => Task.FromResult(new UNNotificationSettings());
    }

    public enum UNNotificationSetting { NotSupported, Disabled, Enabled }

    public class UNNotificationSettings : NSObject
    {
        public UNNotificationSetting AlertSetting => UNNotificationSetting.Enabled;
        public UNNotificationSetting BadgeSetting => UNNotificationSetting.Enabled;
        public UNNotificationSetting SoundSetting => UNNotificationSetting.Enabled;
    }

    public class UNNotificationContent : NSObject
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public UNNotificationSound Sound { get; set; }
        public NSDictionary UserInfo { get; set; } = new NSDictionary();
    }

    public class UNMutableNotificationContent : UNNotificationContent { }

    public class UNNotificationSound : NSObject
    {
        public static UNNotificationSound Default { get; } = new UNNotificationSound();
    }

    public class UNNotificationTrigger : NSObject { }

    public class UNTimeIntervalNotificationTrigger : UNNotificationTrigger
    {
        public double TimeInterval { get; private set; }
        public bool Repeats { get; private set; }
        public static UNTimeIntervalNotificationTrigger CreateTrigger(double timeInterval, bool repeats)
            => new UNTimeIntervalNotificationTrigger { TimeInterval = timeInterval, Repeats = repeats };
    }

    public class UNNotificationRequest : NSObject
    {
        public string Identifier { get; private set; }
        public UNNotificationContent Content { get; private set; }
        public UNNotificationTrigger Trigger { get; private set; }
        public static UNNotificationRequest FromIdentifier(string identifier, UNNotificationContent content, UNNotificationTrigger trigger)
            => new UNNotificationRequest { Identifier = identifier, Content = content, Trigger = trigger };
    }

    public class UNNotification : NSObject
    {
        public UNNotificationRequest Request { get; set; }
    }

    public class UNNotificationResponse : NSObject
    {
        public string ActionIdentifier { get; set; }
        public UNNotification Notification { get; set; }
    }

    [Flags]
    public enum UNNotificationPresentationOptions { None = 0, Badge = 1, Sound = 2, Alert = 4 }

    public class UNUserNotificationCenterDelegate : NSObject
    {
        public virtual void WillPresentNotification(UNUserNotificationCenter center, UNNotification notification, Action<UNNotificationPresentationOptions> completionHandler) { }
        public virtual void DidReceiveNotificationResponse(UNUserNotificationCenter center, UNNotificationResponse response, Action completionHandler) { }
    }
}
