// Stand-in for Xamarin.iOS's UIKit: UIApplication.Main runs the app delegate on the text device
// (Xamarin.Forms.Platform.iOS.TextDevice), which takes one typed command a line from standard input.
using System;
using Foundation;

namespace UIKit
{
    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();

        public UIApplicationDelegate Delegate { get; set; }

        public static void Main(string[] args, string principalClassName, Type delegateType)
        {
            var device = new Xamarin.Forms.Platform.iOS.TextDevice();
            Console.WriteLine(device.Start(delegateType));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line);
                Console.WriteLine(device.Do(line));
            }
            device.Stop();
        }

        public nint ApplicationIconBadgeNumber { get; set; }
        public UIUserNotificationSettings CurrentUserNotificationSettings { get; } = new UIUserNotificationSettings();
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
    }

    /// <summary>The device runs a recent iOS: every version check passes.</summary>
    public class UIDevice : NSObject
    {
        public static UIDevice CurrentDevice { get; } = new UIDevice();
        public bool CheckSystemVersion(int major, int minor) => true;
    }

    [Flags]
    public enum UIUserNotificationType : ulong { None = 0, Badge = 1, Sound = 2, Alert = 4 }

    public class UIUserNotificationSettings : NSObject
    {
        public UIUserNotificationType Types => UIUserNotificationType.Alert | UIUserNotificationType.Badge | UIUserNotificationType.Sound;
    }
}
