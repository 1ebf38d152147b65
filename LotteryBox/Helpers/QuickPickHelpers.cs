using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;

namespace LotteryBox.Helpers
{
    /// <summary>Writes numbers as the quick pick lines keep them: comma separated</summary>
    public class IntegerCollectionConverter
    {
        /// <summary>
        /// No spaces, e.g. {3, 14, 27} gives "3,14,27", the format IsValidPositions splits on ','.
        /// </summary>
        public string ConvertToString(int[] numbers) => string.Join(",", numbers);
    }

    /// <summary>
    /// CheckGamingAccess needs gameId to be digits: int.Parse throws on other text and on null.
    /// </summary>
    public static class DataHelpers
    {
        /// <summary>Whether the user owns the game: an active purchase of it</summary>
        public static async Task<bool> CheckGamingAccess(string gameId, PlatformStore store) =>
            (await store.GetPurchases(int.Parse(gameId))).Any(p => p.IsActive);
    }

    /// <summary>
    /// Without an active pack, no combinations are allowed whatever the ranges; customRanges is
    /// read only when the pack is active.
    /// </summary>
    public static class GlobalCountCalcualation
    {
        /// <summary>The combinations a game may have: one per custom range, once the combination pack is bought</summary>
        public static int GetCombinationGlobalCount(Purchase packPurchase, List<CustomRange> customRanges) =>
            packPurchase != null && packPurchase.IsActive ? customRanges.Count : 0;
    }

    public static class HelperMethods
    {
        public static Task<PlatformStore> GetDataStore() => StoreService.GetInstance();
    }
}
