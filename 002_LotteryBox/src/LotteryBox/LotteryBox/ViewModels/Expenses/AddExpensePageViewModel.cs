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

        public ExpenseItem ExpenseItem { set { _ExpenseItem = value; OnPropertyChanged(nameof(ExpenseItem)); } }
        public List<string> TransactionTypeBag { set { _TransactionTypeBag = value; OnPropertyChanged(nameof(TransactionTypeBag)); } }
        public string StatusMessage { set { _StatusMessage = value; OnPropertyChanged(); } }
        public bool IsFormVisible { set { _IsFormVisible = value; OnPropertyChanged(); } }

        public AddExpensePageViewModel(INavigation navigation)
            : base()
        {
            _Navigation = navigation;
            TransactionTypeBag = new List<string> { TransactionType.Debit.ToString(), TransactionType.Credit.ToString() };
        }
    }
}
