using System.Threading.Tasks;
using LotteryBox.Data;

namespace LotteryBox.DataServices
{
    /// <summary>The store that keeps the expenses: the app's store</summary>
    public static class AzureFileStore
    {
        /// <summary>
        /// Returns an already completed task over App.Database; nothing is fetched.
        /// </summary>
        public static Task<PlatformStore> GetInstance() => Task.FromResult(App.Database);
    }
}
