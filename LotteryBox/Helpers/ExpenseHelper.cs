using System.Collections.ObjectModel;

namespace LotteryBox.Helpers
{
    public static class ExpenseHelper
    {
        /// <summary>The kinds of expense the user records: the kinds of game of the finance report, and other expenses</summary>
        public static ObservableCollection<string> PopulateExpenseCategory()
        {
            // A new collection on each call, so one page can change its copy without affecting
            // another.
            return new ObservableCollection<string> { "Lottery", "Scratchers", "Custom Games", "Poker", "Other" };
        }
    }

    public static class ResourcesHelper
    {
        /// <summary>The amount taken when none is entered</summary>
        public const string ZeroAmt = "0";
    }
}
