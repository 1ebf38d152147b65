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

        public nint ApplicationIconBadgeNumber { get; set; }
        public UIUserNotificationSettings CurrentUserNotificationSettings { get; } = new UIUserNotificationSettings();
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
        public UIView() { }
        public UIView(CoreGraphics.CGRect frame) { Frame = frame; }
        public CoreAnimation.CALayer Layer { get; } = new CoreAnimation.CALayer();
        public UIColor TintColor { get; set; }
        public bool ResignFirstResponder() => true;
    }

    public class UIScrollView : UIView
    {
        public bool ShowsVerticalScrollIndicator { get; set; }
        public bool ShowsHorizontalScrollIndicator { get; set; }
        public bool AlwaysBounceVertical { get; set; }
    }

    public enum UITableViewCellSeparatorStyle { None, SingleLine }

    public class UITableView : UIScrollView
    {
        public bool AllowsSelection { get; set; }
        public bool AllowsMultipleSelection { get; set; }
        public UITableViewCellSeparatorStyle SeparatorStyle { get; set; }
        public UIColor SeparatorColor { get; set; }
        public UIView TableFooterView { get; set; }
        public UIEdgeInsets SeparatorInset { get; set; }
        public UITableViewSource Source { get; set; }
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
        public static UIColor White { get; } = new UIColor(1, 1, 1, 1);
        public CoreGraphics.CGColor CGColor => new CoreGraphics.CGColor();
    }

    public class UIImageView : UIView { }

    public class UIWindow : UIView
    {
        public UIViewController RootViewController { get; set; }
        public UIScreen Screen { get; set; }
        public double WindowLevel { get; set; }
        public void MakeKeyAndVisible() { }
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
        public virtual void ViewWillAppear(bool animated) { }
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

    public class UIBarButtonItem : NSObject
    {
        public UIBarButtonItem() { }
        public UIBarButtonItem(UIBarButtonSystemItem systemItem, EventHandler handler) { }
    }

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
    // Views, bars and alerts that the renderers and the dialog service set up. Nothing is drawn; a presented
    // alert controller is shown on the device as an alert, and the button answered runs its action's handler.
    public struct UIEdgeInsets
    {
        public UIEdgeInsets(double top, double left, double bottom, double right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public double Top { get; }
        public double Left { get; }
        public double Bottom { get; }
        public double Right { get; }
        public static UIEdgeInsets Zero => new UIEdgeInsets(0, 0, 0, 0);
    }

    public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

    public class UILabel : UIView
    {
        public int Lines { get; set; } = 1;
        public UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.TailTruncation;
    }

    public class UITextField : UIView
    {
        public string Text { get; set; }
        public UIView InputAccessoryView { get; set; }
    }

    public enum UIBarButtonSystemItem { Done, Cancel, Edit, Save, Add }

    public class UIToolbar : UIView
    {
        public UIBarButtonItem[] Items { get; set; }
    }

    public class UITabBar : UIView
    {
        public UIColor BarTintColor { get; set; }
    }

    public class UITabBarController : UIViewController
    {
        public UITabBar TabBar { get; } = new UITabBar();
    }

    public class UINavigationController : UIViewController
    {
        public virtual void PushViewController(UIViewController viewController, bool animated) { }
    }

    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();
    }

    public static class UIWindowLevel
    {
        public const double Alert = 2000;
    }

    public enum UIAlertControllerStyle { ActionSheet, Alert }
    public enum UIAlertActionStyle { Default, Cancel, Destructive }

    public class UIAlertAction : NSObject
    {
        public string Title { get; private set; }
        internal Action<UIAlertAction> Handler { get; private set; }
        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler) =>
            new UIAlertAction { Title = title, Handler = handler };
    }

    public class UIAlertController : UIViewController
    {
        readonly System.Collections.Generic.List<UIAlertAction> actions = new System.Collections.Generic.List<UIAlertAction>();
        public string Title { get; private set; }
        public string Message { get; private set; }

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle) =>
            new UIAlertController { Title = title, Message = message };

        public void AddAction(UIAlertAction action) => actions.Add(action);

        public void AddTextField(Action<UITextField> configurationHandler)
        {
            configurationHandler(new UITextField());
        }

        /// <summary>Shows the alert on the device (its text fields keep the text they were given); the answer runs the action's handler.</summary>
        protected internal override async void OnPresented()
        {
            var answer = await Xamarin.Forms.Alert.Show(Title, Message, actions.ConvertAll(a => a.Title).ToArray(), null);
            var action = actions.Find(a => a.Title == answer);
            action.Handler?.Invoke(action);
        }
    }
}
