// Stand-in for Xamarin.Forms: pages, navigation stacks, toolbar items and alerts.
// An alert or action sheet waits in Page.OpenAlert until the device stand-in answers it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page));
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(Page));
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        /// <summary>
        /// Only stored here; Xamarin.Forms also shows the platform's busy indicator while it is
        /// true.
        /// </summary>
        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }
        public FileImageSource IconImageSource { get; set; }
        public FileImageSource Icon { get; set; }
        public IList<ToolbarItem> ToolbarItems { get; }
        public INavigation Navigation { get; }

        public event EventHandler Appearing;
        public event EventHandler Disappearing;

        public Page()
        {
            ToolbarItems = new ElementCollection<ToolbarItem>(this);
            Navigation = new NavigationProxy(this);
        }

        public override IEnumerable<Element> LogicalChildren => ToolbarItems;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;

        internal bool Shown;
        internal virtual void SendAppearing()
        {
            if (Shown) return;
            Shown = true;
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void SendDisappearing()
        {
            if (!Shown) return;
            Shown = false;
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        internal bool SendBackButtonPressed() => OnBackButtonPressed();

        /// <summary>The alert or action sheet that waits for an answer, if any.</summary>
        public static Alert OpenAlert { get; internal set; }

        public Task DisplayAlert(string title, string message, string cancel) => Alert.Show(title, message, new[] { cancel }, null);

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
            => await Alert.Show(title, message, new[] { accept, cancel }, null) == accept;


        /// <summary>A prompt: accepting it returns the initial value (the device types no text into alerts), cancelling it null.</summary>
        public async Task<string> DisplayPromptAsync(string title, string message, string accept = "OK", string cancel = "Cancel", string placeholder = null, int maxLength = -1, Keyboard keyboard = null, string initialValue = "")
            => await Alert.Show(title, message, new[] { accept, cancel }, cancel) == accept ? initialValue : null;
    }

    /// <summary>An alert or action sheet shown to the user, answered by one of its buttons.</summary>
    public class Alert
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string[] Buttons { get; private set; }
        readonly TaskCompletionSource<string> answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        Alert previous;

        internal static Task<string> Show(string title, string message, string[] buttons, string cancel)
        {
            var alert = new Alert { Title = title, Message = message, Buttons = buttons.Where(b => b != null).ToArray(), previous = Page.OpenAlert };
            Page.OpenAlert = alert;
            return alert.answer.Task;
        }

        public bool Answer(string button)
        {
            if (!Buttons.Contains(button)) return false;
            Page.OpenAlert = previous;
            answer.SetResult(button);
            return true;
        }
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
            propertyChanged: (b, o, n) => ((Element)b).Adopt((Element)n));
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : base.LogicalChildren.Concat(new Element[] { Content });
    }

    public class ToolbarItem : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ToolbarItem));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ToolbarItem));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        /// <summary>
        /// A plain property here, unlike the bindable one in Xamarin.Forms, so it cannot be the
        /// target of a binding.
        /// </summary>
        public object CommandParameter { get; set; }
        public FileImageSource IconImageSource { get; set; }
        public event EventHandler Clicked;

        public void Activate()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        void RemovePage(Page page);
    }

    /// <summary>A page's Navigation: the NavigationPage around it, and the application's modal stack.</summary>
    class NavigationProxy : INavigation
    {
        readonly Page owner;
        public NavigationProxy(Page owner) { this.owner = owner; }

        NavigationPage Nav()
        {
            if (Application.Current?.ModalPages.Count > 0)
            {
                var top = Application.Current.ModalPages.Last();
                var found = FindNav(top);
                if (found != null) return found;
            }
            for (Element e = owner; e != null; e = e.Parent) if (e is NavigationPage n) return n;
            return FindNav(owner);
        }

        static NavigationPage FindNav(Page page) =>
            page is NavigationPage n ? n : page is TabbedPage t && t.CurrentPage != null ? FindNav(t.CurrentPage) : null;

        public IReadOnlyList<Page> NavigationStack => Nav()?.Stack.ToList() ?? new List<Page> { owner };
        public IReadOnlyList<Page> ModalStack => Application.Current?.ModalPages.ToList() ?? new List<Page>();
        /// <summary>
        /// Every animated flag in this proxy is ignored and nothing is animated, unlike
        /// Xamarin.Forms.
        /// </summary>
        public Task PushAsync(Page page) => PushAsync(page, true);
        public Task PushAsync(Page page, bool animated) { var n = Nav(); if (n == null) return PushModalAsync(page); return n.PushAsync(page); }
        public Task<Page> PopAsync() => PopAsync(true);
        public Task<Page> PopAsync(bool animated) => Nav()?.PopAsync() ?? PopModalAsync();
        public Task PopToRootAsync() => PopToRootAsync(true);
        public Task PopToRootAsync(bool animated) => Nav()?.PopToRootAsync() ?? Task.CompletedTask;
        public Task PushModalAsync(Page page) => PushModalAsync(page, true);
        public Task PushModalAsync(Page page, bool animated) { Application.Current.PushModal(page); return Task.CompletedTask; }
        public Task<Page> PopModalAsync() => PopModalAsync(true);
        public Task<Page> PopModalAsync(bool animated) => Task.FromResult(Application.Current.PopModal());
        public void RemovePage(Page page) { if (!Application.Current.ModalPages.Remove(page)) Nav()?.RemovePage(page); }
    }

    public class NavigationPage : Page
    {
        internal readonly List<Page> Stack = new List<Page>();

        public NavigationPage() { }
        public NavigationPage(Page root) { Stack.Add(root); Adopt(root); }

        public Page CurrentPage => Stack.LastOrDefault();
        /// <summary>
        /// Starts as default(Color), which is transparent black, not Color.Default as in
        /// Xamarin.Forms.
        /// </summary>
        public Color BarBackgroundColor { get; set; }
        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(Stack);

        public Task PushAsync(Page page)
        {
            CurrentPage?.SendDisappearing();
            Stack.Add(page);
            Adopt(page);
            if (Shown) page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            if (Stack.Count <= 1) return Task.FromResult<Page>(null);
            var page = Stack.Last();
            Stack.RemoveAt(Stack.Count - 1);
            page.SendDisappearing();
            if (Shown) CurrentPage.SendAppearing();
            return Task.FromResult(page);
        }

        public async Task PopToRootAsync() { while (Stack.Count > 1) await PopAsync(); }

        internal void RemovePage(Page page)
        {
            if (page == CurrentPage) { PopAsync(); return; }
            Stack.Remove(page);
        }

        internal override void SendAppearing() { base.SendAppearing(); CurrentPage?.SendAppearing(); }
        internal override void SendDisappearing() { CurrentPage?.SendDisappearing(); base.SendDisappearing(); }

        /// <summary>
        /// Does nothing; Xamarin.Forms stores the value as an attached property of the page, used
        /// as the back button's title on the page pushed after it.
        /// </summary>
        public static void SetBackButtonTitle(BindableObject page, string value) { }
    }

    public abstract class MultiPage<T> : Page where T : Page
    {
        T current;
        protected MultiPage() { Children = new ElementCollection<T>(this); }
        public IList<T> Children { get; }

        public T CurrentPage
        {
            get => current ?? Children.FirstOrDefault();
            set
            {
                if (current == value) return;
                if (Shown) CurrentPage?.SendDisappearing();
                current = value;
                if (Shown) current?.SendAppearing();
                OnCurrentPageChanged();
                OnPropertyChanged(nameof(CurrentPage));
            }
        }

        public event EventHandler CurrentPageChanged;
        protected virtual void OnCurrentPageChanged() => CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(Children);
        internal override void SendAppearing() { base.SendAppearing(); CurrentPage?.SendAppearing(); }
        internal override void SendDisappearing() { CurrentPage?.SendDisappearing(); base.SendDisappearing(); }
    }

    public class TabbedPage : MultiPage<Page>
    {
        /// <summary>
        /// Starts as default(Color), which is transparent black, not Color.Default as in
        /// Xamarin.Forms.
        /// </summary>
        public Color BarBackgroundColor { get; set; }
    }

    /// <summary>A page with a master and a detail page; the detail is what the user sees.</summary>
    public class MasterDetailPage : Page
    {
        Page detail;
        /// <summary>
        /// Only Detail is kept here: there is no Master page or IsPresented, which Xamarin.Forms
        /// has.
        /// </summary>
        public Page Detail { get => detail; set { detail?.SendDisappearing(); detail = value; Adopt(value); if (Shown) value?.SendAppearing(); } }
        public override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(new[] { detail }.Where(p => p != null));
    }
}
