/*
 * Lets the user record an expense with a date, an amount and a category chosen from a picker, then
 * saves it through the expense database singleton. The constructor fills the picker from the
 * helper's category list and sets the date to now. The click handler builds the item from the
 * current inputs and reports the outcome through alerts, leaving the page only when the save
 * succeeds.
 */
using LotteryBox.Helpers;
using LotteryBox.Database;
using LotteryBox.Models;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LotteryBox.Pages.Finance
{
    public partial class AddExpensePage : ContentPage
    {
        /// <summary>
        /// Kept so the click handler can turn the picker's SelectedIndex back into the category
        /// text.
        /// </summary>
        ObservableCollection<string> ExpenseCategoriesCollection;

        public AddExpensePage()
        {
            InitializeComponent();

            ExpenseCategoriesCollection = ExpenseHelper.PopulateExpenseCategory();
            picker.ItemsSource = ExpenseCategoriesCollection;

            this.DateTimeSelector.Date = DateTime.Now;

        }

        #region Buttons
        async void OnButtonClicked(object sender, EventArgs e)
        {
            try
            {
                if (picker.SelectedIndex != -1)
                {
                    // An empty amount falls back to ResourcesHelper.ZeroAmt, while non-numeric
                    // text makes decimal.Parse throw into the catch below. The category id is just
                    // the picker position, so ids follow the order of the helper's list.
                    var expenseItem = new ExpenseItem()
                    {
                        ExpenseDate = DateTimeSelector.Date,
                        ExpenseAmount = decimal.Parse(string.IsNullOrEmpty(amountEntry.Text) ? ResourcesHelper.ZeroAmt : amountEntry.Text),
                        ExpenseCategory = ExpenseCategoriesCollection[picker.SelectedIndex],
                        ExpenseCategoryId = picker.SelectedIndex,
                    };

                    // A nonzero result counts as saved; zero shows the failure alert and keeps the
                    // page open.
                    if (await ExpenseDatabase.Instance.AddExpenseItem(expenseItem) != 0)
                    {
                        await DisplayAlert("Successful", "Expense has been saved", "ok");
                        await Navigation.PopAsync();
                    }
                    else
                        await DisplayAlert("FAILED", "Failed to saved expense", "ok");
                }
                else
                    await DisplayAlert("FAILED", "Please selected an expense", "ok");


            }
            catch (Exception)
            {
                await DisplayAlert("FAILED", $"Failed to save expense", "ok");
            }
        }

        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
