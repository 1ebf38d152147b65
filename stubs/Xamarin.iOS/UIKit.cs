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

        /// <summary>
        /// Unlike UIKit's Main, which starts the native run loop and does not return, this ignores
        /// args and principalClassName. It echoes each non-blank line of standard input with "&gt;
        /// ", prints the device's reply, and returns when input ends.
        /// </summary>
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

    public partial class UIView : NSObject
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
        /// <summary>
        /// Always reports alert, badge and sound as allowed, whereas UIKit reports only the types
        /// the user granted.
        /// </summary>
        public UIUserNotificationType Types => UIUserNotificationType.Alert | UIUserNotificationType.Badge | UIUserNotificationType.Sound;
    }
}

namespace UIKit
{
    public partial class UIColor : NSObject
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

    public partial class UIImageView : UIView { }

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

        /// <summary>
        /// Only runs the completion. PresentedViewController keeps the old controller, whereas
        /// UIKit clears it once the presented controller is dismissed.
        /// </summary>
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
    public partial class UIImage : NSObject
    {
        public string Name { get; private set; }
        /// <summary>
        /// Always returns an image that carries the name, whereas UIImage.FromBundle gives null
        /// when the bundle has no image of that name.
        /// </summary>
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
        /// <summary>
        /// Both arguments are dropped, so the handler never runs, unlike UIKit, which calls it when
        /// the item is tapped.
        /// </summary>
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
        public double Top { get; set; }
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Right { get; set; }
        public static UIEdgeInsets Zero => new UIEdgeInsets(0, 0, 0, 0);
    }

    public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

    public class UILabel : UIView
    {
        public int Lines { get; set; } = 1;
        public UILineBreakMode LineBreakMode { get; set; } = UILineBreakMode.TailTruncation;
        public string Text { get; set; }
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; }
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
    // The collection view that the simulated draw's renderer sets up. Nothing is drawn.
    public class UICollectionViewDelegate : NSObject { }

    public partial class UIView
    {
        readonly System.Collections.Generic.List<UIView> subviews = new System.Collections.Generic.List<UIView>();
        public void Add(UIView view) { subviews.Add(view); view.Superview = this; }
        public UIView Superview { get; private set; }
        public void RemoveFromSuperview() { Superview?.subviews.Remove(this); Superview = null; }
        public CoreGraphics.CGRect Bounds => new CoreGraphics.CGRect(0, 0, Frame.Width, Frame.Height);
        public UIEdgeInsets SafeAreaInsets { get; set; }
        /// <summary>
        /// Every view reports the key window, even one never added to it, whereas UIKit gives null
        /// for a view outside any window.
        /// </summary>
        public UIWindow Window => UIApplication.SharedApplication.KeyWindow;
        public bool Hidden { get; set; }
    }

    public partial class UIColor
    {
        public UIImage PatternImage { get; private set; }
        public static UIColor FromPatternImage(UIImage image) => new UIColor(0, 0, 0, 1) { PatternImage = image };
    }

    public partial class UIImage
    {
        public CoreGraphics.CGImage CGImage { get; private set; } = new CoreGraphics.CGImage();
        public void Draw(CoreGraphics.CGRect rect) => UIGraphics.Drawn = new UIImage { Name = Name, CGImage = new CoreGraphics.CGImage { Width = (nint)rect.Width, Height = (nint)rect.Height } };
    }

    /// <summary>An image context: what is drawn into it becomes its image.</summary>
    public static class UIGraphics
    {
        internal static UIImage Drawn;
        public static void BeginImageContext(CoreGraphics.CGSize size) => Drawn = null;
        /// <summary>
        /// Returns null until an image's Draw has run, whereas UIKit returns the context's
        /// contents, blank if nothing was drawn.
        /// </summary>
        public static UIImage GetImageFromCurrentImageContext() => Drawn;
        public static void EndImageContext() => Drawn = null;
    }

    public enum UIViewContentMode { ScaleToFill, ScaleAspectFit, ScaleAspectFill, Center }

    public partial class UIImageView
    {
        public UIImageView() { }
        public UIImageView(UIImage image) { Image = image; }
        public UIImage Image { get; set; }
        public UIViewContentMode ContentMode { get; set; }
    }

    public class UIFont : NSObject
    {
        public double PointSize { get; private set; }
        public static UIFont SystemFontOfSize(double size) => new UIFont { PointSize = size };
    }


    public class UIButton : UIView
    {
        public UIImageView ImageView { get; } = new UIImageView();
        /// <summary>
        /// Nothing raises this event in this stub, unlike UIKit, which raises it when a touch lifts
        /// inside the button.
        /// </summary>
        public event EventHandler TouchUpInside;
    }

    [Flags]
    public enum UIRectCorner { TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8, AllCorners = 15 }

    public class UIBezierPath : NSObject
    {
        public CoreGraphics.CGPath CGPath { get; } = new CoreGraphics.CGPath();
        public static UIBezierPath FromRect(CoreGraphics.CGRect rect) => new UIBezierPath();
        public static UIBezierPath FromRoundedRect(CoreGraphics.CGRect rect, UIRectCorner corners, CoreGraphics.CGSize radii) => new UIBezierPath();
    }

    public class UICollectionViewLayout : NSObject { }

    public class UICollectionViewFlowLayout : UICollectionViewLayout { }

    public class UICollectionReusableView : UIView { }

    public class UICollectionViewCell : UICollectionReusableView { }

    public class UICollectionViewDataSource : NSObject { }

    public delegate void UICollectionViewCellRegistrationConfigurationHandler(UICollectionViewCell cell, NSIndexPath indexPath, NSObject item);
    public delegate void UICollectionViewSupplementaryRegistrationConfigurationHandler(UICollectionReusableView supplementaryView, string elementKind, NSIndexPath indexPath);

    /// <summary>How a cell of a type is made and set up for an item.</summary>
    public class UICollectionViewCellRegistration : NSObject
    {
        internal Type CellType;
        internal UICollectionViewCellRegistrationConfigurationHandler Handler;
        public static UICollectionViewCellRegistration GetRegistration(Type cellType, UICollectionViewCellRegistrationConfigurationHandler configurationHandler) =>
            new UICollectionViewCellRegistration { CellType = cellType, Handler = configurationHandler };
    }

    /// <summary>How a header or footer view of a type is made and set up.</summary>
    public class UICollectionViewSupplementaryRegistration : NSObject
    {
        internal Type ViewType;
        internal string ElementKind;
        internal UICollectionViewSupplementaryRegistrationConfigurationHandler Handler;
        public static UICollectionViewSupplementaryRegistration GetRegistration(Type viewType, NSString elementKind, UICollectionViewSupplementaryRegistrationConfigurationHandler configurationHandler) =>
            new UICollectionViewSupplementaryRegistration { ViewType = viewType, ElementKind = elementKind?.ToString(), Handler = configurationHandler };
    }

    public class UICollectionView : UIScrollView
    {
        public UICollectionView(CoreGraphics.CGRect frame, UICollectionViewLayout layout) { Frame = frame; CollectionViewLayout = layout; }
        public UICollectionViewLayout CollectionViewLayout { get; set; }
        public UICollectionViewDataSource DataSource { get; set; }
        public UICollectionViewDelegate Delegate { get; set; }
        public NSObject WeakDelegate { get; set; }
        public NSObject WeakDataSource { get; set; }
        public void ReloadData() { }
        public void ReloadItems(NSIndexPath[] indexPaths) { }

        public UICollectionReusableView DequeueConfiguredReusableSupplementary(UICollectionViewSupplementaryRegistration registration, NSIndexPath indexPath)
        {
            // Makes a new view on every call, whereas UIKit reuses views queued for the
            // registration.
            var view = (UICollectionReusableView)Activator.CreateInstance(registration.ViewType);
            registration.Handler?.Invoke(view, registration.ElementKind, indexPath);
            return view;
        }

        public UICollectionViewCell DequeueConfiguredReusableCell(UICollectionViewCellRegistration registration, NSIndexPath indexPath, NSObject item)
        {
            // A new cell is made for each call here too, with no reuse as UIKit does.
            var cell = (UICollectionViewCell)Activator.CreateInstance(registration.CellType);
            registration.Handler?.Invoke(cell, indexPath, item);
            return cell;
        }
    }

    public delegate UICollectionViewCell UICollectionViewDiffableDataSourceCellProvider(UICollectionView collectionView, NSIndexPath indexPath, NSObject itemIdentifier);

    /// <summary>A collection view's data from snapshots of its sections and items.</summary>
    public class UICollectionViewDiffableDataSource<TSectionIdentifierType, TItemIdentifierType> : UICollectionViewDataSource
    {
        public UICollectionViewDiffableDataSource(UICollectionView collectionView, UICollectionViewDiffableDataSourceCellProvider cellProvider) { CollectionView = collectionView; CellProvider = cellProvider; }
        public UICollectionView CollectionView { get; }
        public UICollectionViewDiffableDataSourceCellProvider CellProvider { get; }
        public NSDiffableDataSourceSnapshot<TSectionIdentifierType, TItemIdentifierType> Snapshot { get; private set; }
        /// <summary>
        /// Only keeps the snapshot and asks for no cells, whereas UIKit updates the collection view
        /// from it.
        /// </summary>
        public void ApplySnapshot(NSDiffableDataSourceSnapshot<TSectionIdentifierType, TItemIdentifierType> snapshot, bool animatingDifferences) => Snapshot = snapshot;
    }

    public class NSDiffableDataSourceSnapshot<TSectionIdentifierType, TItemIdentifierType> : NSObject
    {
        public System.Collections.Generic.List<TSectionIdentifierType> SectionIdentifiers { get; } = new System.Collections.Generic.List<TSectionIdentifierType>();
        public System.Collections.Generic.List<TItemIdentifierType> ItemIdentifiers { get; } = new System.Collections.Generic.List<TItemIdentifierType>();
        public void AppendSections(TSectionIdentifierType[] sectionIdentifiers) => SectionIdentifiers.AddRange(sectionIdentifiers);
        public void AppendItems(TItemIdentifierType[] identifiers) => ItemIdentifiers.AddRange(identifiers);
    }
}
