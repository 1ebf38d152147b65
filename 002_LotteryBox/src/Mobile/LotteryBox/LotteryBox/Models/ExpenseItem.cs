using System;

using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class ExpenseItem : ValidatableBase
    {
        int _Id;
        decimal _Amount;
        string _AmountText;
        DateTime _CreatedDate;
        string _CreatedDateText;
        string _ExpenseType;

        public ExpenseItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public decimal Amount { get => _Amount; set => _Amount = value; }
        public string AmountText { get => _AmountText; set => _AmountText = value; }
        public DateTime CreatedDate { get => _CreatedDate; set => _CreatedDate = value; }
        public string CreatedDateText { get => _CreatedDateText; set => _CreatedDateText = value; }
        //
        // Summary:
        //     Type of expense
        public string ExpenseType { get => _ExpenseType; set => _ExpenseType = value; }

        /// <summary>
        /// Clears all fields in current screen.
        /// </summary>
        public void Clear()
        {
        }        
    }
}
