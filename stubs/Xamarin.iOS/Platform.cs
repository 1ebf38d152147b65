// Stand-in for Xamarin.Forms.Platform.iOS: Forms.Init, FormsApplicationDelegate, and the text device that
// shows the current page as text and takes typed taps (see README.md, "Running").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Foundation;
using UIKit;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// This only sets the flag and fills the Registrar; unlike Xamarin.Forms' Init, it sets up
        /// no platform services.
        /// </summary>
        public static void Init() { IsInitialized = true; Internals.Registrar.RegisterAll(); }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public class FormsApplicationDelegate : UIApplicationDelegate
    {
        /// <summary>
        /// Unlike Xamarin.Forms, this creates no UIWindow or root view controller for the main
        /// page, and start is sent at once; the text device reads Application.Current's pages
        /// directly.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }

    /// <summary>
    /// The device: starts the app delegate on a main-thread loop, runs typed commands on the visible page,
    /// and prints the page as text: title, tabs, toolbar items, then each visible element in order.
    /// </summary>
    public class TextDevice
    {
        readonly MainThreadLoop loop = new MainThreadLoop();
        static readonly TimeSpan Settle = TimeSpan.FromSeconds(20);
        int notificationsShown;

        public string Start(Type delegateType)
        {
            SynchronizationContext.SetSynchronizationContext(loop);
            Device.MainLoop = loop;
            var appDelegate = (UIApplicationDelegate)Activator.CreateInstance(delegateType);
            UIApplication.SharedApplication.Delegate = appDelegate;
            notificationsShown = UserNotifications.UNUserNotificationCenter.Current.Requests.Count;
            loop.Post(_ => appDelegate.FinishedLaunching(UIApplication.SharedApplication, new NSDictionary()), null);
            loop.RunUntilIdle(Settle);
            return Screen();
        }

        public void Stop()
        {
            Application.Current?.SendSleep();
            loop.RunUntilIdle(Settle);
        }

        public string Do(string command)
        {
            string error = null;
            loop.Post(_ => error = Run(command.Trim()), null);
            loop.RunUntilIdle(Settle);
            return (error != null ? "!! " + error + "\n" : "") + Screen();
        }

        string Run(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            string name = rest, value = "";
            var split = rest.IndexOf(' ');
            if (split > 0) { name = rest.Substring(0, split); value = rest.Substring(split + 1); }
            var page = Application.Current?.VisiblePage;
            switch (verb)
            {
                case "show": return null;
                case "refresh": return BackgroundTasks.BGTaskScheduler.Shared.RunPending() > 0 ? null : "no background refresh is scheduled";
                case "back": Application.Current.GoBack(); return null;
                case "copy": Xamarin.Essentials.Clipboard.SetTextAsync(rest); return null;
                case "open": return Open(rest);
                case "answer":
                    return Page.OpenAlert == null ? "no alert is open" : Page.OpenAlert.Answer(rest) ? null : "the alert has no button " + rest;
                case "tap": return Tap(page, rest);
                case "type":
                    var input = Visible(page).OfType<InputView>().FirstOrDefault(i => i.StyleId == name || i.Placeholder == name);
                    if (input == null) return "no entry " + name;
                    input.Text = value;
                    input.SendCompleted();
                    return null;
                case "toggle":
                    var sw = Visible(page).OfType<Switch>().FirstOrDefault(s => s.StyleId == name);
                    if (sw == null) return "no switch " + name;
                    sw.IsToggled = !sw.IsToggled;
                    return null;
                case "pick":
                    var picker = Visible(page).OfType<Picker>().FirstOrDefault(p => p.StyleId == name || p.Title == name);
                    if (picker == null && Visible(page).OfType<DatePicker>().FirstOrDefault(d => d.StyleId == name) is DatePicker datePicker)
                    {
                        if (!DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date)) return "not a date " + value;
                        datePicker.Date = date;
                        return null;
                    }
                    if (picker == null) return "no picker " + name;
                    var items = picker.Shown();
                    var index = items.FindIndex(i => picker.Display(i) == value);
                    if (index < 0) return "the picker has no item " + value;
                    picker.SelectedIndex = index;
                    return null;
                case "row":
                case "action":
                    var list = Visible(page).OfType<ListView>().FirstOrDefault(l => l.StyleId == name);
                    if (list == null) return "no list " + name;
                    var rowAndText = value.Split(' ', 2);
                    if (!int.TryParse(rowAndText[0], out var row) || row < 0 || row >= list.Rows().Count) return "no row " + rowAndText[0];
                    if (verb == "row") list.TapRow(row);
                    else if (list.CellFor(list.Rows()[row]).ContextActions.FirstOrDefault(m => m.Text == rowAndText.ElementAtOrDefault(1)) is MenuItem menu) menu.SendClicked();
                    else return "row " + row + " has no action " + rowAndText.ElementAtOrDefault(1);
                    return null;
                default: return "unknown command " + verb;
            }
        }

        static string Tap(Page page, string text)
        {
            foreach (var p in Chain(page))
            {
                if (p.Parent is TabbedPage tabs && tabs.Children.FirstOrDefault(c => c.Title == text) is Page tab) { tabs.CurrentPage = tab; return null; }
                if (p.ToolbarItems.FirstOrDefault(t => t.Text == text || t.StyleId == text) is ToolbarItem item) { item.Activate(); return null; }
            }
            var all = Visible(page).ToList();
            if (all.OfType<Button>().FirstOrDefault(b => b.Text == text || b.StyleId == text) is Button button)
            {
                if (!button.IsEnabled) return "the button " + text + " is disabled";
                button.SendClicked();
                return null;
            }
            foreach (var e in all.Where(e => e.StyleId == text || (e as Label)?.Text == text))
                for (Element v = e; v != null && !(v is Page); v = v.Parent)
                    if (v is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                    {
                        foreach (var g in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(view);
                        return null;
                    }
                    else if (v is Cell cell) { cell.SendTapped(); return null; }
            return "nothing to tap named " + text;
        }

        // Taps a notification the device has shown: the notification center's delegate gets the response.
        static string Open(string number)
        {
            var center = UserNotifications.UNUserNotificationCenter.Current;
            if (!int.TryParse(number, out var n) || n < 0 || n >= center.Requests.Count) return "no notification " + number;
            var notification = new UserNotifications.UNNotification { Request = center.Requests[n] };
            center.Delegate?.DidReceiveNotificationResponse(center, new UserNotifications.UNNotificationResponse { ActionIdentifier = "com.apple.UNNotificationDefaultActionIdentifier", Notification = notification }, () => { });
            return null;
        }

        // The pages the user sees, outermost first: tabbed page, its navigation page, the page on top.
        static IEnumerable<Page> Chain(Page page)
        {
            while (page != null)
            {
                yield return page;
                page = page is NavigationPage n ? n.CurrentPage : page is TabbedPage t ? t.CurrentPage : null;
            }
        }

        static Page Top(Page page) => Chain(page).Last();

        // The visible elements of the page on top, in order, rows of lists included.
        static IEnumerable<Element> Visible(Page page) => page == null ? Enumerable.Empty<Element>() : Walk(Top(page));

        static IEnumerable<Element> Walk(Element e)
        {
            if (e is VisualElement v && !v.IsVisible) yield break;
            yield return e;
            var children = e is ListView list ? HeaderOf(list).Concat(list.Rows().Select(list.CellFor)) : e.LogicalChildren.Where(c => !(c is ToolbarItem));
            foreach (var child in children.ToList())
                foreach (var d in Walk(child)) yield return d;
        }

        // A list's header view, shown above its rows.
        static IEnumerable<Element> HeaderOf(ListView list) => list.Header == null ? Enumerable.Empty<Element>() : new Element[] { list.Header };

        public string Screen()
        {
            var page = Application.Current?.VisiblePage;
            var sb = new StringBuilder();
            if (page == null) return "(no page)";
            foreach (var p in Chain(page))
                if (p is TabbedPage tabs)
                    sb.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(c => c == tabs.CurrentPage ? "[" + c.Title + "]" : c.Title)));
            var top = Top(page);
            sb.AppendLine("== " + (top.Title ?? top.GetType().Name) + " ==");
            var toolbar = Chain(page).SelectMany(p => p.ToolbarItems).Select(t => "[" + (t.Text ?? t.StyleId) + "]").ToList();
            if (toolbar.Count > 0) sb.AppendLine("toolbar: " + string.Join(" ", toolbar));
            Print(top, sb, 0);
            var requests = UserNotifications.UNUserNotificationCenter.Current.Requests;
            lock (requests)
                for (; notificationsShown < requests.Count; notificationsShown++)
                    sb.AppendLine($"NOTIFICATION {notificationsShown}. {requests[notificationsShown].Content.Title} {requests[notificationsShown].Content.Body}".TrimEnd());
            if (Page.OpenAlert is Alert alert)
                sb.AppendLine($"ALERT {alert.Title}: {alert.Message} " + string.Join(" ", alert.Buttons.Select(b => "[" + b + "]")));
            return sb.ToString().TrimEnd();
        }

        static void Print(Element e, StringBuilder sb, int depth)
        {
            if (e is VisualElement v && !v.IsVisible) return;
            var pad = new string(' ', depth * 2);
            switch (e)
            {
                case Label label when !string.IsNullOrEmpty(label.Text): sb.AppendLine(pad + label.Text); return;
                case Button button: sb.AppendLine(pad + "[" + (button.Text ?? button.StyleId) + "]"); return;
                case InputView input: sb.AppendLine(pad + (input.StyleId ?? input.Placeholder) + ": " + input.Text); return;
                case Switch sw: sb.AppendLine(pad + sw.StyleId + ": " + (sw.IsToggled ? "on" : "off")); return;
                case Picker picker:
                    sb.AppendLine(pad + (picker.StyleId ?? picker.Title) + ": " + picker.Display(picker.SelectedItem)
                        + " (" + string.Join(" | ", picker.Shown().Select(picker.Display)) + ")");
                    return;
                case ActivityIndicator busy when busy.IsRunning: sb.AppendLine(pad + "(busy)"); return;
                case TextCell cell: sb.AppendLine(pad + cell.Text + (cell.Detail != null ? " - " + cell.Detail : "")); return;
                case DatePicker datePicker: sb.AppendLine(pad + datePicker.StyleId + ": " + datePicker.Date.ToString("yyyy-MM-dd")); return;
                case ListView list:
                    foreach (var header in HeaderOf(list)) Print(header, sb, depth);
                    var rows = list.Rows();
                    sb.AppendLine(pad + "list " + list.StyleId + ": " + rows.Count + " rows");
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var row = new StringBuilder();
                        Print(list.CellFor(rows[i]), row, 0);
                        sb.AppendLine(pad + "  " + i + ". " + string.Join(" · ", row.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0)));
                    }
                    return;
            }
            foreach (var child in e.LogicalChildren.Where(c => !(c is ToolbarItem)).ToList())
                Print(child, sb, e is Layout || e is Page ? depth : depth);
        }
    }

    public interface IVisualElementRenderer
    {
        UIViewController ViewController { get; }
    }

    public static class Platform
    {
        class PageRenderer : IVisualElementRenderer
        {
            public UIViewController ViewController => UIApplication.SharedApplication.KeyWindow.RootViewController;
        }

        /// <summary>
        /// The element is ignored: every call gives a new renderer whose ViewController is the key
        /// window's root. Xamarin.Forms gives the renderer attached to that element, or null when
        /// it has none.
        /// </summary>
        public static IVisualElementRenderer GetRenderer(VisualElement element) => new PageRenderer();
    }
}

namespace Xamarin.Forms
{
    /// <summary>Registers an iOS renderer (Target) for a Xamarin.Forms element type (Handler); Forms.Init reads it into the Registrar. Nothing is drawn.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : Attribute
    {
        public ExportRendererAttribute(Type handler, Type target) { Handler = handler; Target = target; }
        public Type Handler { get; }
        public Type Target { get; }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    /// <summary>A renderer's base: the element and its native control. Renderers don't draw here.</summary>
    public class ViewRenderer<TView, TNativeView> : UIView where TView : View where TNativeView : UIView
    {
        public TView Element { get; protected set; }
        public TNativeView Control { get; protected set; }
        /// <summary>
        /// Each access gives a new wrapper that only forwards SetValueFromRenderer to SetValue.
        /// Xamarin.Forms hands back the element itself as its IElementController.
        /// </summary>
        protected IElementController ElementController => new RendererElementController(Element);

        /// <summary>
        /// Only this base method sets Element here, so an override that skips base leaves Element
        /// null. In Xamarin.Forms the element is already set before OnElementChanged runs.
        /// </summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) => Element = e.NewElement;
        protected void SetNativeControl(TNativeView control) => Control = control;

        class RendererElementController : IElementController
        {
            readonly BindableObject element;
            public RendererElementController(BindableObject element) { this.element = element; }
            public void SetValueFromRenderer(BindableProperty property, object value) => element.SetValue(property, value);
        }
    }

    public class ListViewRenderer : ViewRenderer<ListView, UITableView>
    {
        /// <summary>
        /// The native control is made in the constructor, before any element is set, while
        /// Xamarin.Forms renderers create it in OnElementChanged. ImageRenderer's control stays
        /// null here unless SetNativeControl is called.
        /// </summary>
        public ListViewRenderer() { Control = new UITableView(); }
    }

    public class CellRenderer : NSObject { }

    public class ViewCellRenderer : CellRenderer { }

    public class ImageRenderer : ViewRenderer<Image, UIImageView> { }

    public class FormsUIImageView : UIImageView { }

    public static class ColorExtensions
    {
        public static UIColor ToUIColor(this Color color) => new UIColor(color.R, color.G, color.B, color.A);
        public static Color ToColor(this UIColor color) => new Color(color.Red, color.Green, color.Blue, color.Alpha);
    }
}

namespace Xamarin.Forms.Internals
{
    /// <summary>The renderers that assemblies export with [assembly: ExportRenderer], read by Forms.Init, by the element type each renders.</summary>
    public static class Registrar
    {
        static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Type> handlers = new System.Collections.Concurrent.ConcurrentDictionary<Type, Type>();

        public static void RegisterAll()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var attr in System.Reflection.CustomAttributeExtensions.GetCustomAttributes<ExportRendererAttribute>(assembly))
                    handlers[attr.Handler] = attr.Target; // as in Xamarin.Forms: Handler is the element type, Target its renderer
        }

        /// <summary>The renderer registered for the type, else for its nearest base type that has one.</summary>
        public static Type GetHandlerType(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (handlers.TryGetValue(type, out var handler)) return handler;
            return null;
        }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) : base(oldElement, newElement) { }
    }

    public class ScrollViewRenderer : UIScrollView
    {
        protected virtual void OnElementChanged(VisualElementChangedEventArgs e) { }
    }

    public class TableViewRenderer : ViewRenderer<TableView, UITableView>
    {
        public TableViewRenderer() { Control = new UITableView(); }
    }

    public class LabelRenderer : ViewRenderer<Label, UILabel>
    {
        public LabelRenderer() { Control = new UILabel(); }
    }

    public class EntryRenderer : ViewRenderer<Entry, UITextField>
    {
        public EntryRenderer() { Control = new UITextField(); }
    }

    public class PickerRenderer : ViewRenderer<Picker, UITextField>
    {
        public PickerRenderer() { Control = new UITextField(); }
    }

    public class FrameRenderer : ViewRenderer<Frame, UIView> { }

    public class NavigationRenderer : UINavigationController { }

    public class TabbedRenderer : UITabBarController { }
    /// <summary>A page's renderer: a view controller for the page. The text device shows pages itself, so none is made.</summary>
    public class PageRenderer : UIViewController
    {
        public VisualElement Element { get; private set; }

        /// <summary>
        /// As in ViewRenderer here, Element is set only by this base method, so an override must
        /// call base for Element to be set.
        /// </summary>
        protected virtual void OnElementChanged(VisualElementChangedEventArgs e) => Element = e.NewElement;

        public virtual void ViewDidLoad() { }
        public virtual void ViewWillAppear(bool animated) { }
        public virtual void ViewDidLayoutSubviews() { }
    }
}
