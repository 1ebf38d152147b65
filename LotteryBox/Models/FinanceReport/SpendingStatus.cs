/*
 * Holds one spending line for a finance report: an expense type number, its label and a total,
 * each raising PropertyChanged only when a setter stores a different value. All three properties
 * are write-only.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LotteryBox.Models.FinanceReport
{
    public class SpendingStatus : INotifyPropertyChanged
    {
        private int _ExpenseType;
        private string _ExpenseTypeLabel;
        private decimal _TotalAmount;
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a call on null.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        public int ExpenseType
        {
            set
            {
                if (_ExpenseType != value)
                {
                    _ExpenseType = value;
                    OnPropertyChanged(nameof(ExpenseType));
                }
            }
        }
        public string ExpenseTypeLabel
        {
            set
            {
                if (_ExpenseTypeLabel != value)
                {
                    _ExpenseTypeLabel = value;
                    OnPropertyChanged(nameof(ExpenseTypeLabel));
                }
            }
        }
        public decimal TotalAmount
        {
            set
            {
                // Decimal equality ignores scale, so changing 1.0m to 1.00m raises nothing.
                if (_TotalAmount != value)
                {
                    _TotalAmount = value;
                    OnPropertyChanged(nameof(TotalAmount));
                }
            }
        }
    }
}
