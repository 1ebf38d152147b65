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

            expensePicker.Title = item.ExpenseCategory;
            dateSelection.Date = item.ExpenseDate;
            amountEntry.Text = item.ExpenseAmount.ToString();

            picker.ItemsSource = ExpenseHelper.PopulateExpenseCategory();
        }
    }
}
