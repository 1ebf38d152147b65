using Foundation;
using UIKit;

namespace LotteryBox.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [Register("AppDelegate")]
    public partial class AppDelegate : global::Xamarin.Forms.Platform.iOS.FormsApplicationDelegate
    {
        /// <summary>
        /// The running app's delegate, which the CloudKit classes reach their databases through
        /// </summary>
        public static AppDelegate Current => (AppDelegate)UIApplication.SharedApplication.Delegate;

        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            // Forms must be initialised before the App is created and loaded.
            global::Xamarin.Forms.Forms.Init();
            LoadApplication(new App());
            // Set during launch, before the app can receive a notification, so no notification
            // reaches the app without this delegate.
            UserNotifications.UNUserNotificationCenter.Current.Delegate = new Services.UserNotificationCenterDelegate();
            // Runs inside FinishedLaunching because the refresh handler must be registered before
            // launch ends.
            RegisterBackgroundRefresh();

            return base.FinishedLaunching(app, options);
        }
    }
}
