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
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
    }

    public class UIColor : NSObject
    {
        public static UIColor Clear { get; } = new UIColor();
    }

    public class NSLayoutConstraint : NSObject { }

    public class UIView : NSObject
    {
        readonly System.Collections.Generic.List<NSLayoutConstraint> constraints = new System.Collections.Generic.List<NSLayoutConstraint>();
        public UIColor BackgroundColor { get; set; }
        public NSLayoutConstraint[] Constraints => constraints.ToArray();
        public void RemoveConstraints(NSLayoutConstraint[] removed) { foreach (var c in removed) constraints.Remove(c); }
    }

    public class UIScrollView : UIView
    {
        public bool ShowsVerticalScrollIndicator { get; set; }
        public bool ShowsHorizontalScrollIndicator { get; set; }
    }

    public enum UITableViewCellSeparatorStyle { None, SingleLine }

    public class UITableView : UIScrollView
    {
        public UITableViewCellSeparatorStyle SeparatorStyle { get; set; }
        public UIColor SeparatorColor { get; set; }
    }

    public class UITableViewDelegate : NSObject { }
}
