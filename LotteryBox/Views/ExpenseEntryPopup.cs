using LotteryBox.Models;
using LotteryBox.Pages.Finance;
using Xamarin.Forms;

namespace LotteryBox.Views
{
    /// <summary>The expense form shown over the expenses: a new expense, or the one to edit</summary>
    public class ExpenseEntryPopup : NavigationPage
    {
        /// <summary>The new expense's form goes back when it is saved: going back to the empty page under it closes the popup</summary>
        public ExpenseEntryPopup() : base(new ContentPage())
        {
            CurrentPage.Appearing += (sender, e) => Navigation.PopModalAsync(false);
            // The handler is attached to the empty root before the form is pushed, so it runs only
            // when the form goes back to it.
            PushAsync(new AddExpensePage());
        }

        public ExpenseEntryPopup(ExpenseItem item) : base(new EditExpensePage(item))
        {
        }
    }
}
