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
        public CoreGraphics.CGRect Frame { get; set; }
    }

    public class UIScrollView : UIView
    {
        public bool ShowsVerticalScrollIndicator { get; set; }
        public bool ShowsHorizontalScrollIndicator { get; set; }
    }

    public enum UITableViewCellSeparatorStyle { None, SingleLine }

    public class UITableView : UIScrollView
    {
        public bool AllowsSelection { get; set; }
        public bool AllowsMultipleSelection { get; set; }
        public UITableViewCellSeparatorStyle SeparatorStyle { get; set; }
        public UIColor SeparatorColor { get; set; }
    }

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

        public UIView View { get; } = new UIView();

        public void PresentModalViewController(UIViewController controller, bool animated) => PresentViewController(controller, animated, null);

        public void PresentViewController(UIViewController controller, bool animated, Action completion)
        {
            PresentedViewController = controller;
            controller.OnPresented();
            completion?.Invoke();
        }

        public System.Threading.Tasks.Task PresentViewControllerAsync(UIViewController viewController, bool animated)
        {
            PresentViewController(viewController, animated, null);
            return System.Threading.Tasks.Task.CompletedTask;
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

namespace UIKit
{
    // Views, tables and context menus that the renderers and table delegates set up. Nothing is drawn.
    public class UIImage : NSObject
    {
        public string Name { get; private set; }
        public static UIImage FromBundle(string name) => new UIImage { Name = name };
    }

    public class UITableViewSource : NSObject { }

    public class UITableViewDelegate : NSObject
    {
        public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath) { }
        public virtual UIContextMenuConfiguration GetContextMenuConfiguration(UITableView tableView, NSIndexPath indexPath, CoreGraphics.CGPoint point) => null;
    }

    public class UIMenuElement : NSObject
    {
        public string Title { get; protected set; }
    }

    public class UIMenu : UIMenuElement
    {
        public UIMenuElement[] Children { get; private set; }
        public static UIMenu Create(string title, UIMenuElement[] children) => new UIMenu { Title = title, Children = children };
    }

    public delegate void UIActionHandler(UIAction action);

    public class UIAction : UIMenuElement
    {
        public UIImage Image { get; private set; }
        public UIActionHandler Handler { get; private set; }
        public static UIAction Create(string title, UIImage image, string identifier, UIActionHandler handler) =>
            new UIAction { Title = title, Image = image, Handler = handler };
    }

    public delegate NSObject UIContextMenuContentPreviewProvider();
    public delegate UIMenu UIContextMenuActionProvider(UIMenuElement[] suggestedActions);

    public class UIContextMenuConfiguration : NSObject
    {
        public NSObject Identifier { get; private set; }
        public UIContextMenuActionProvider ActionProvider { get; private set; }
        public static UIContextMenuConfiguration Create(NSObject identifier, UIContextMenuContentPreviewProvider previewProvider, UIContextMenuActionProvider actionProvider) =>
            new UIContextMenuConfiguration { Identifier = identifier, ActionProvider = actionProvider };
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
        protected internal override void OnPresented()
        {
            var text = string.Join("\n", System.Linq.Enumerable.Select(ActivityItems, i => i?.ToString()));
            Xamarin.Forms.Application.Current?.MainPage?.DisplayAlert("Shared", text, "OK");
            CompletionWithItemsHandler?.Invoke(new NSString("share"), true, ActivityItems, null);
        }
    }
}


namespace UIKit
{
    // The collection view that the simulated draw's renderer sets up. Nothing is drawn.
    public class UICollectionViewDelegate : NSObject { }
}
