using System;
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
            var dir = Path.Combine(Path.GetTempPath(), "lotterybox-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("LOTTERYBOX_DATA_DIR", dir);
            return dir;
        }

        /// <summary>The store as App.OnStart makes it, in a new data folder.</summary>
        public static async Task<PlatformStore> NewStore()
        {
            NewDataFolder();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LotteryBox.iOS.AppDelegate).TypeHandle);
            var store = await App.CreateDatabase();
            await store.GetInitialSetup();
            return store;
        }

        public static TextDevice Start(out string screen)
        {
            NewDataFolder();
            var device = new TextDevice();
            screen = device.Start(typeof(LotteryBox.iOS.AppDelegate));
            return device;
        }
    }
}
