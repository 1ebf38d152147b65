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

        /// <summary>The app's one window, whose root controller presents the app's own controllers.</summary>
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

namespace UIKit
{
    public class UIColor : NSObject
    {
        public UIColor(double red, double green, double blue, double alpha) { Red = red; Green = green; Blue = blue; Alpha = alpha; }
        public double Red { get; }
        public double Green { get; }
        public double Blue { get; }
        public double Alpha { get; }
        public static UIColor Clear { get; } = new UIColor(0, 0, 0, 0);
    }

    public class UIImageView : UIView { }

    public class UIWindow : UIView
    {
        public UIViewController RootViewController { get; set; }
    }

    /// <summary>A controller: presenting one shows it (OnPresented), nothing is drawn.</summary>
    public class UIViewController : NSObject
    {
        public UIViewController PresentedViewController { get; private set; }

        public void PresentModalViewController(UIViewController controller, bool animated) => PresentViewController(controller, animated, null);

        public void PresentViewController(UIViewController controller, bool animated, Action completion)
        {
            PresentedViewController = controller;
            controller.OnPresented();
            completion?.Invoke();
        }

        public void DismissViewController(bool animated, Action completion) => completion?.Invoke();

        protected internal virtual void OnPresented() { }
    }

    public class UIColorPickerViewControllerDelegate : NSObject
    {
        public virtual void DidFinish(UIColorPickerViewController viewController) { }
        public virtual void DidSelectColor(UIColorPickerViewController viewController) { }
    }

    public class UIColorPickerViewController : UIViewController
    {
        public UIColor SelectedColor { get; set; }
        public UIColorPickerViewControllerDelegate Delegate { get; set; }
    }
}
