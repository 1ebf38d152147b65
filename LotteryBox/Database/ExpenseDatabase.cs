using LotteryBox.Data;

namespace LotteryBox.Database
{
    /// <summary>The store of the expenses: the app's store</summary>
    public static class ExpenseDatabase
    {
        /// <summary>
        /// Returns whatever App.Database holds at the moment of each read.
        /// </summary>
        public static PlatformStore Instance => App.Database;
    }
}
