/*
 * View model for an expense entry form. It keeps the navigation handle passed in by the page, an
 * ExpenseItem that holds the form fields, a status message and a visibility flag for the form. It
 * also holds the list of transaction types the user can choose from. Each property setter raises a
 * change notification so that bindings refresh.
 */
using System.Collections.Generic;

using Xamarin.Forms;

using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Views;

namespace LotteryBox.ViewModels
{
    public class AddExpensePageViewModel : ViewModelBase
    {
        INavigation _Navigation;
        ExpenseItem _ExpenseItem;
        string _StatusMessage;
        bool _IsFormVisible;
        List<string> _TransactionTypeBag;

        public ExpenseItem ExpenseItem { get { return _ExpenseItem; } set { _ExpenseItem = value; OnPropertyChanged(nameof(ExpenseItem)); } }
        public List<string> TransactionTypeBag { get { return _TransactionTypeBag; } set { _TransactionTypeBag = value; OnPropertyChanged(nameof(TransactionTypeBag)); } }
        public string StatusMessage { get { return _StatusMessage; } set { _StatusMessage = value; OnPropertyChanged(); } }
        public bool IsFormVisible { get { return _IsFormVisible; } set { _IsFormVisible = value; OnPropertyChanged(); } }

        public AddExpensePageViewModel(INavigation navigation)
            : base()
        {
            _Navigation = navigation;
            // The picker choices are the enum member names as text, with Debit listed before
            // Credit.
            TransactionTypeBag = new List<string> { TransactionType.Debit.ToString(), TransactionType.Credit.ToString() };
        }
    }
}
