using System.Threading.Tasks;
using LotteryBox.Data;

namespace LotteryBox.Data
{
    /// <summary>The app's store (App.Database), as the view models fetch it</summary>
    public static class StoreService
    {
        public static Task<PlatformStore> GetInstance() => Task.FromResult(App.Database);
    }
}

namespace LotteryBox.DataServices
{
    /// <summary>The app's store under the name the pool forms use</summary>
    public static class AzureFileStore
    {
        public static Task<PlatformStore> GetInstance() => StoreService.GetInstance();
    }
}

namespace LotteryBox.Services
{
    /// <summary>A pool bought for a game (a purchase): deleting it deletes the stored pool</summary>
    public static class Purchase
    {
        /// <summary>Deletes the pool; false when it could not be deleted. Runs on the caller's thread.</summary>
        public static bool DeletePurchase(int poolId) => App.Database.DeletePool(poolId);
    }
}

namespace LotteryBox.IContracts
{
    /// <summary>The iOS sound player that a pool's combination page plays its sounds with</summary>
    public interface IiOSSound
    {
    }
}
