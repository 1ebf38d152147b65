/*
 * Static passthroughs to App.Database. Both purchase-update methods save the item through
 * SaveGameColorsAsync, and the log method adds an exception log. Each returns the store's
 * Task<int> as it is.
 */
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.Data
{
    /// <summary>The data access of the game colors: the app's store</summary>
    public static class DAL
    {
        public static Task<int> LotteryBoxUpdateCustomMainBallPurchase(Purchase item) => App.Database.SaveGameColorsAsync(item);

        public static Task<int> LotteryBoxUpdateCustomSequentialPurchase(Purchase item) => App.Database.SaveGameColorsAsync(item);

        public static Task<int> LotteryBoxInsertCustomExceptionLogs(ExceptionLogs log) => App.Database.AddExceptionLogAsync(log);
    }
}
