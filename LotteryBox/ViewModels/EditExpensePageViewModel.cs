/*
 * Backs the form for editing one expense. The constructor stores the given item in Expense and
 * sets a fixed prompt in StatusMessage, and both properties raise change notification through
 * SetProperty when replaced.
 */
using Xamarin.Forms;


using LotteryBox.Models;
using LotteryBox.Views;

namespace LotteryBox.ViewModels
{
    public class EditExpensePageViewModel : ViewModelBase
    {
        #region C'tor
        public EditExpensePageViewModel(ExpenseItem item)
        {
            Expense = item;
            StatusMessage = "Complete the form below to edit this expense";
        }
        #endregion

        #region Properties
        private ExpenseItem _Expense;
        private string _StatusMessage;

        public ExpenseItem Expense
        {
            get { return _Expense; }
            set { SetProperty(ref _Expense, value); }
        }

        public string StatusMessage
        {
            get { return _StatusMessage; }
            set { SetProperty(ref _StatusMessage, value); }
        }
        #endregion
    }
}
