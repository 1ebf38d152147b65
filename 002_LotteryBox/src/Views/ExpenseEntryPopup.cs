using LotteryBox.Models;
using LotteryBox.Pages.Finance;
using Xamarin.Forms;

namespace LotteryBox.Views
{
    /// <summary>The expense form shown over the expenses: a new expense, or the one to edit</summary>
    public class ExpenseEntryPopup : NavigationPage
    {
        public ExpenseEntryPopup() : base(new AddExpensePage())
        {
        }

        public ExpenseEntryPopup(ExpenseItem item) : base(new EditExpensePage(item))
        {
        }
    }
}
