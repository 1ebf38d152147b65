using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using LotteryBox.Data;
using Xamarin.Forms.Platform.iOS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LotteryBox.Tests
{
    /// <summary>Starts Lottery Box as its iOS head does, on the text device, with its data in a new folder.</summary>
    public static class AppHost
    {
        public static string NewDataFolder()
        {
            // A new GUID folder per call, so no test sees the database of another.
            var dir = Path.Combine(Path.GetTempPath(), "lotterybox-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Process-wide: StoreFile reads the folder back from here, and it stays set until the
            // next call, which is why tests of this assembly run one at a time.
            Environment.SetEnvironmentVariable("LOTTERYBOX_DATA_DIR", dir);
            return dir;
        }

        /// <summary>The store as App.OnStart makes it, in a new data folder.</summary>
        public static async Task<PlatformStore> NewStore()
        {
            NewDataFolder();
            // Runs AppDelegate's static constructor, as starting the iOS head would, before the
            // database is created.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LotteryBox.iOS.AppDelegate).TypeHandle);
            var store = await App.CreateDatabase();
            await store.GetInitialSetup();
            return store;
        }

        /// <summary>The app's SQLite file in the current data folder, opened as a test reads or fills it</summary>
        public static SQLite.SQLiteConnection StoreFile() =>
            new SQLite.SQLiteConnection(Path.Combine(Environment.GetEnvironmentVariable("LOTTERYBOX_DATA_DIR"), "LotteryBox.db3"));

        /// <summary>Creates a pool from the Pools tab, as the user does</summary>
        public static void CreatePool(TextDevice device, string name, string game)
        {
            device.Do("tap Add Pool");
            device.Do("type PoolName " + name);
            device.Do("pick Game " + game);
            device.Do("tap Save");
        }

        /// <summary>The binding context of the page the device shows (the current tab's top page)</summary>
        public static T Shown<T>()
        {
            var page = Xamarin.Forms.Application.Current.VisiblePage;
            // Unwraps nested containers, e.g. a tab holding a navigation page, down to the page
            // actually on top.
            for (; page is Xamarin.Forms.TabbedPage || page is Xamarin.Forms.NavigationPage;)
                page = page is Xamarin.Forms.TabbedPage tabs ? tabs.CurrentPage : ((Xamarin.Forms.NavigationPage)page).CurrentPage;
            return (T)page.BindingContext;
        }

        /// <summary>Notes, for each change of the collection, whether it ran on the device's main thread (the test's own)</summary>
        public static List<bool> ChangesOnMainThread(INotifyCollectionChanged bag)
        {
            // Taken at the call, so this must be called on the test's own thread.
            var main = Environment.CurrentManagedThreadId;
            var changes = new List<bool>();
            // Locked because a change raised off the main thread could add at the same time as
            // another.
            bag.CollectionChanged += (s, e) => { lock (changes) changes.Add(Environment.CurrentManagedThreadId == main); };
            return changes;
        }

        public static TextDevice Start(out string screen)
        {
            NewDataFolder();
            var device = new TextDevice();
            // The returned screen is the text of the first page shown after launch.
            screen = device.Start(typeof(LotteryBox.iOS.AppDelegate));
            return device;
        }
    }
}
