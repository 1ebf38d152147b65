/*
 * Edits an existing expense in place. The constructor shows the item's current date, amount and
 * category, then fills the picker with the category list. Saving copies the inputs back onto the
 * same object, updates it through the expense database and closes the modal page on success.
 */
using LotteryBox.Database;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Pages.Finance
{
    public partial class EditExpensePage : ContentPage
    {
        ExpenseItem expenseItem;
        public EditExpensePage(ExpenseItem item)
        {
            InitializeComponent();

            expenseItem = item;

            // The picker starts with no selection, so its title is used to show the current
            // category.
            expensePicker.Title = item.ExpenseCategory;
            dateSelection.Date = item.ExpenseDate;
            amountEntry.Text = item.ExpenseAmount.ToString();

            picker.ItemsSource = ExpenseHelper.PopulateExpenseCategory();
        }

        async void OnSaveClicked(object sender, System.EventArgs e)
        {
            try
            {
                // Category and id change only when the user picked one; otherwise the stored
                // values are kept.
                if (picker.SelectedIndex != -1)
                {
                    expenseItem.ExpenseCategory = (string)picker.SelectedItem;
                    expenseItem.ExpenseCategoryId = picker.SelectedIndex;
                }
                expenseItem.ExpenseDate = dateSelection.Date;
                // The passed-in object is already changed here, before the database update reports
                // its result. An empty amount becomes ResourcesHelper.ZeroAmt; unparsable text
                // throws into the catch.
                expenseItem.ExpenseAmount = decimal.Parse(string.IsNullOrEmpty(amountEntry.Text) ? ResourcesHelper.ZeroAmt : amountEntry.Text);

                if (await ExpenseDatabase.Instance.UpdateExpenseItem(expenseItem) != 0)
                {
                    await DisplayAlert("Successful", "Expense has been saved", "ok");
                    await Navigation.PopModalAsync();
                }
                else
                    await DisplayAlert("FAILED", "Failed to saved expense", "ok");
            }
            catch (System.Exception)
            {
                await DisplayAlert("FAILED", "Failed to save expense", "ok");
            }
        }
    }
}
