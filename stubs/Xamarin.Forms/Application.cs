// Stand-in for Xamarin.Forms: Application, resources, DependencyService, Device (with the main-thread
// loop that the device stand-in pumps), MessagingCenter and Command.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class Application : Element
    {
        Page mainPage;
        internal readonly List<Page> ModalPages = new List<Page>();

        public static Application Current { get; set; }

        public Application() { Current = this; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
        /// <summary>
        /// A plain in-memory dictionary that starts empty on each run; Xamarin.Forms loads these
        /// properties from device storage and saves them with SavePropertiesAsync.
        /// </summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public Page MainPage
        {
            get => mainPage;
            set
            {
                mainPage?.SendDisappearing();
                mainPage = value;
                Adopt(value);
                if (started) value?.SendAppearing();
                OnPropertyChanged(nameof(MainPage));
            }
        }

        public override IEnumerable<Element> LogicalChildren => mainPage == null ? ModalPages : new[] { mainPage }.Concat(ModalPages);

        /// <summary>The page the user sees: the top modal page, else the main page.</summary>
        public Page VisiblePage => ModalPages.LastOrDefault() ?? mainPage;

        internal void PushModal(Page page)
        {
            VisiblePage?.SendDisappearing();
            ModalPages.Add(page);
            Adopt(page);
            page.SendAppearing();
        }

        internal Page PopModal()
        {
            if (ModalPages.Count == 0) return null;
            var page = ModalPages.Last();
            ModalPages.RemoveAt(ModalPages.Count - 1);
            page.SendDisappearing();
            VisiblePage?.SendAppearing();
            return page;
        }

        /// <summary>Pops the visible navigation page or modal page, as the device's back button does.</summary>
        public void GoBack()
        {
            var page = VisiblePage;
            Page top = page;
            while (top is TabbedPage t) top = t.CurrentPage;
            if (top is NavigationPage n && n.Stack.Count > 1) { if (!n.CurrentPage.SendBackButtonPressed()) n.PopAsync(); }
            else if (ModalPages.Count > 0) PopModal();
        }

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }

        bool started;
        public void SendStart()
        {
            started = true;
            OnStart();
            if (Device.MainLoop != null) Device.MainLoop.WhenIdle(() => mainPage?.SendAppearing());
            else mainPage?.SendAppearing();
        }
        public void SendSleep() => OnSleep();
    }

    public class ResourceDictionary : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get => TryGetValue(key, out var v) ? v : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => base[key] = value;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type implementor) { Implementor = implementor; }
        public Type Implementor { get; }
    }

    public enum DependencyFetchTarget { GlobalInstance, NewInstance }

    /// <summary>Finds the implementations that assemblies register with [assembly: Dependency(typeof(X))].</summary>
    public static class DependencyService
    {
        static readonly ConcurrentDictionary<Type, object> instances = new ConcurrentDictionary<Type, object>();

        public static T Get<T>(DependencyFetchTarget target = DependencyFetchTarget.GlobalInstance) where T : class
        {
            var type = Implementor(typeof(T));
            if (type == null) return null;
            if (target == DependencyFetchTarget.NewInstance) return (T)Activator.CreateInstance(type);
            return (T)instances.GetOrAdd(typeof(T), _ => Activator.CreateInstance(type));
        }

        static Type Implementor(Type contract)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var attr in assembly.GetCustomAttributes<DependencyAttribute>())
                    if (contract.IsAssignableFrom(attr.Implementor)) return attr.Implementor;
            return null;
        }
    }


    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";
        /// <summary>
        /// Fixed to iOS in this stub whatever machine runs it, unlike Xamarin.Forms, which reports
        /// the platform the app is running on.
        /// </summary>
        public static string RuntimePlatform => iOS;

        /// <summary>The main thread's loop, set by the device stand-in; without it, work runs at once.</summary>
        public static MainThreadLoop MainLoop { get; set; }

        /// <summary>
        /// With no MainLoop set, the action runs at once on the caller's thread before this
        /// returns; Xamarin.Forms instead queues it to the platform's main thread and returns
        /// first.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (MainLoop != null) MainLoop.Post(_ => action(), null);
            else action();
        }

        /// <summary>Runs the action on the main thread; the task ends when it has run.</summary>
        public static Task InvokeOnMainThreadAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvokeOnMainThread(() => { try { action(); done.SetResult(true); } catch (Exception ex) { done.SetException(ex); } });
            return done.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            var done = new TaskCompletionSource<bool>();
            BeginInvokeOnMainThread(async () => { try { await funcTask(); done.SetResult(true); } catch (Exception e) { done.SetException(e); } });
            return done.Task;
        }
    }

    /// <summary>The main thread: a queue of work that one thread runs, and a count of async void work in flight.</summary>
    public class MainThreadLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int pending;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
        public override void Send(SendOrPostCallback d, object state) => d(state);
        public override void OperationStarted() => Interlocked.Increment(ref pending);
        public override void OperationCompleted() => Interlocked.Decrement(ref pending);

        readonly ConcurrentQueue<Action> idleWork = new ConcurrentQueue<Action>();

        /// <summary>Runs the action once the work queued before it has settled, as a page appears after launching.</summary>
        public void WhenIdle(Action action) => idleWork.Enqueue(action);

        /// <summary>Runs queued work until nothing is queued (here or on the thread pool) or in flight (or only an alert waits) for a short while, or the limit passes.</summary>
        public void RunUntilIdle(TimeSpan limit)
        {
            var end = DateTime.UtcNow + limit;
            var quiet = 0;
            while (DateTime.UtcNow < end)
            {
                if (queue.TryTake(out var work, 20))
                {
                    quiet = 0;
                    try { work.Item1(work.Item2); }
                    catch (Exception ex) { Console.Error.WriteLine("Unhandled: " + ex); }
                }
                else if (ThreadPool.PendingWorkItemCount > 0) quiet = 0;
                else if ((Volatile.Read(ref pending) <= 0 || Page.OpenAlert != null) && ++quiet >= 5)
                {
                    if (!idleWork.TryDequeue(out var idle)) return;
                    Post(_ => idle(), null);
                }
            }
        }
    }

    public static class MessagingCenter
    {
        static readonly List<(WeakReference subscriber, string message, Type sender, Type args, Delegate callback)> subscriptions =
            new List<(WeakReference, string, Type, Type, Delegate)>();

        /// <summary>
        /// In both Subscribe overloads the source argument is ignored, so the callback gets
        /// matching messages from any sender of type TSender; in Xamarin.Forms a non-null source
        /// limits delivery to messages sent by that object.
        /// </summary>
        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
            => Add(subscriber, message, typeof(TSender), null, callback);

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
            => Add(subscriber, message, typeof(TSender), typeof(TArgs), callback);

        static void Add(object subscriber, string message, Type sender, Type args, Delegate callback)
        {
            lock (subscriptions) subscriptions.Add((new WeakReference(subscriber), message, sender, args, callback));
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            foreach (var s in Matching(message, typeof(TSender), null)) ((Action<TSender>)s)(sender);
        }

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            foreach (var s in Matching(message, typeof(TSender), typeof(TArgs))) ((Action<TSender, TArgs>)s)(sender, args);
        }

        static List<Delegate> Matching(string message, Type sender, Type args)
        {
            lock (subscriptions)
                return subscriptions.Where(s => s.subscriber.IsAlive && s.message == message && s.sender == sender && s.args == args)
                    .Select(s => s.callback).ToList();
        }

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class => Remove(subscriber, message, typeof(TSender), null);
        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class => Remove(subscriber, message, typeof(TSender), typeof(TArgs));

        static void Remove(object subscriber, string message, Type sender, Type args)
        {
            lock (subscriptions) subscriptions.RemoveAll(s => s.subscriber.Target == subscriber && s.message == message && s.sender == sender && s.args == args);
        }
    }

    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public Command(Action execute) : this(_ => execute()) { }
        public Command(Action execute, Func<bool> canExecute) : this(_ => execute(), _ => canExecute()) { }
        public Command(Action<object> execute, Func<object, bool> canExecute = null) { this.execute = execute; this.canExecute = canExecute; }

        /// <summary>
        /// Nothing in this stub raises CanExecuteChanged; Xamarin.Forms' Command raises it from
        /// ChangeCanExecute, which this class does not have.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);
        public void Execute(object parameter) => execute(parameter);
    }

    public sealed class Command<T> : Command
    {
        /// <summary>
        /// The parameter is cast straight to T, so a parameter of another type, or null where T is
        /// a non-nullable value type, throws; Xamarin.Forms' Command&lt;T&gt; checks the parameter
        /// first, skipping execute and answering false from CanExecute.
        /// </summary>
        public Command(Action<T> execute) : base(o => execute((T)o)) { }
        public Command(Action<T> execute, Func<T, bool> canExecute) : base(o => execute((T)o), o => canExecute((T)o)) { }
    }
}
