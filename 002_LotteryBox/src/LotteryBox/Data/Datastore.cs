using System.Linq;
using System.Threading.Tasks;

namespace LotteryBox.Data
{
    /// <summary>
    /// The current game and the store that keeps the purchases
    /// </summary>
    public static class Datastore
    {
        public static async Task<(int Id, string Title)> GetCurrentGameAndId()
        {
            var game = (await App.Database.GetPurchases()).FirstOrDefault(p => p.IsCurrentGame);
            return (game?.GameType ?? 0, game?.GameName ?? string.Empty);
        }

        public static Task<PlatformStore> GetCurrentPlatformStore() => Task.FromResult(App.Database);
    }

    /// <summary>
    /// The platforms a purchase is recorded for
    /// </summary>
    public static class LotteryBoxDatastore
    {
        public const string PurchasePlatformType = "Amazon";
        public const string GooglePurchasePlatformType = "Google";
    }
}
