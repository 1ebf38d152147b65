using System.Linq;
using System.Threading.Tasks;

namespace LotteryBox.Data
{
    /// <summary>The store of the platform the app runs on, and the user's current game</summary>
    public static class Datastore
    {
        /// <summary>
        /// App.Database is wrapped in a finished task; nothing is awaited.
        /// </summary>
        public static Task<PlatformStore> GetCurrentPlatformStore() => Task.FromResult(App.Database);

        public static async Task<(int Id, string Title)> GetCurrentGameAndId()
        {
            // The first purchase marked current wins. With none, or no purchases at all, the
            // result is (0, "").
            var current = (await App.Database.GetPurchases())?.FirstOrDefault(p => p.IsCurrentGame);
            return (current?.GameType ?? 0, current?.GameName ?? string.Empty);
        }
    }

    public partial class PlatformStore
    {
        /// <summary>The store of the purchases made on Google Play</summary>
        public class Google : PlatformStore
        {
        }

        /// <summary>The store of the purchases made on Amazon</summary>
        public class Amazon : PlatformStore
        {
        }
    }

    /// <summary>
    /// The platforms a purchase is recorded for
    /// </summary>
    public static class LotteryBoxDatastore
    {
        /// <summary>
        /// The Amazon platform name; Google has its own constant below.
        /// </summary>
        public const string PurchasePlatformType = "Amazon";
        public const string GooglePurchasePlatformType = "Google";
    }
}
