using System.Threading.Tasks;
using LotteryBox.Data;

namespace LotteryBox.DataServices
{
    /// <summary>
    /// The app's store, as the view models ask for it
    /// </summary>
    public static class AzureFileStore
    {
        public static Task<PlatformStore> GetInstance() => Task.FromResult(App.Database);
    }
}
