using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        /// <summary>The purchases made on Google Play: none on iOS, where purchases go through the App Store</summary>
        public Task<List<Purchase>> GetGooglePurchases() => Task.FromResult(new List<Purchase>());

        /// <summary>
        /// Always empty, whatever the arguments.
        /// </summary>
        public Task<List<Purchase>> GetGooglePurchasesForGame(int gameType, string gameName, string name) => Task.FromResult(new List<Purchase>());

        /// <summary>The purchases of a game, of one kind (their name) or all</summary>
        public async Task<List<Purchase>> GetPurchasesForGame(int gameType, string gameName, string name)
        {
            // A null name keeps every purchase of the game, and a null list from GetPurchases
            // counts as empty.
            return (await GetPurchases(gameType) ?? new List<Purchase>()).Where(p => name == null || p.Name == name).ToList();
        }

        public async Task<List<Pool>> GetPools()
        {
            // Reads through StoreProvider, not this connection.
            return (await StoreProvider.GetAsync<Pool>()).ToList();
        }
    }
}
