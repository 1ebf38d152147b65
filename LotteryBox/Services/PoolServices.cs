using System.Threading.Tasks;
using LotteryBox.Data;

namespace LotteryBox.Services
{
    /// <summary>A pool bought for a game (a purchase): deleting it deletes the stored pool</summary>
    public static class Purchase
    {
        /// <summary>Deletes the pool; false when it could not be deleted. Runs on the caller's thread.</summary>
        public static bool DeletePurchase(int poolId) => App.Database.DeletePool(poolId);
    }
}
