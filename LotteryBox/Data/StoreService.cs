using System.Threading.Tasks;

namespace LotteryBox.Data
{
    /// <summary>The app's store, as the view models ask for it</summary>
    public static class StoreService
    {
        /// <summary>
        /// Returns the existing store as an already completed task; nothing is loaded.
        /// </summary>
        public static Task<PlatformStore> GetInstance() => Task.FromResult(App.Database);
    }

    public static class PlatformSpecificDataSource
    {
        public static Task<PlatformStore> GetStore() => StoreService.GetInstance();
    }
}
