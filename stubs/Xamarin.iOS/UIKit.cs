// Stand-in for Xamarin.iOS's UIKit: UIApplication.Main runs the app delegate on the text device
// (Xamarin.Forms.Platform.iOS.TextDevice), which takes one typed command a line from standard input.
// An activity (share) controller is not shown as a sheet: presenting it reports the shared items as an alert.
using System;
using Foundation;

namespace UIKit
{
    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();

        public UIApplicationDelegate Delegate { get; set; }

        public UIWindow KeyWindow { get; } = new UIWindow { RootViewController = new UIViewController() };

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
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
    }

    public class UIView : NSObject
    {
        public CoreGraphics.CGRect Frame { get; set; }
    }

    public class UITableView : UIView
    {
        public bool AllowsSelection { get; set; } = true;
    }

    public class UIWindow : UIView
    {
        public UIViewController RootViewController { get; set; }
    }

    public class UIViewController : NSObject
    {
        public UIView View { get; } = new UIView();

        /// <summary>Shows a controller. An activity (share) controller is not shown as a sheet: it reports what it shares.</summary>
        public void PresentViewController(UIViewController viewController, bool animated, Action completionHandler)
        {
            (viewController as UIActivityViewController)?.Report();
            completionHandler?.Invoke();
        }

        public System.Threading.Tasks.Task PresentViewControllerAsync(UIViewController viewController, bool animated)
        {
            PresentViewController(viewController, animated, null);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    public class UIBarButtonItem : NSObject { }

    public class UIActivity : NSObject { }

    public class UIActivityItemSource : NSObject { }

    public enum UIPopoverArrowDirection { Up = 1, Down = 2, Left = 4, Right = 8, Any = 15, Unknown = -1 }

    public class UIPopoverPresentationController : NSObject
    {
        public UIBarButtonItem BarButtonItem { get; set; }
        public UIView SourceView { get; set; }
        public CoreGraphics.CGRect SourceRect { get; set; }
        public UIPopoverArrowDirection PermittedArrowDirections { get; set; }
    }

    public class UIActivityViewController : UIViewController
    {
        public UIActivityViewController(NSObject[] activityItems, UIActivity[] applicationActivities) { ActivityItems = activityItems ?? new NSObject[0]; }

        public NSObject[] ActivityItems { get; }

        public Action<NSString, bool, NSObject[], NSError> CompletionWithItemsHandler { get; set; }

        /// <summary>Null on a phone, as on iOS; an iPad presents the sheet in a popover.</summary>
        public UIPopoverPresentationController PopoverPresentationController => null;

        /// <summary>Reports the shared items on the device as an alert (there is no share sheet), then completes.</summary>
        internal void Report()
        {
            var text = string.Join("\n", System.Linq.Enumerable.Select(ActivityItems, i => i?.ToString()));
            Xamarin.Forms.Application.Current?.MainPage?.DisplayAlert("Shared", text, "OK");
            CompletionWithItemsHandler?.Invoke(new NSString("share"), true, ActivityItems, null);
        }
    }
}

