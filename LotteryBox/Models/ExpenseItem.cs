/*
 * Records one expense and exposes its stored values under second names. ExpenseAmount,
 * ExpenseDate, ExpenseID, ExpenseCategoryId and ExpenseDescription read and write Amount,
 * CreatedDate, Id, ExpenseType and ExpenseCategory, and Date reads CreatedDate. Setting either
 * name of a pair changes the same value.
 */
using System;

using LotteryBox.Validation;

namespace LotteryBox.Models
{
    public class ExpenseItem : ValidatableBase
    {
        int _Id;
        decimal _Amount;
        /// <summary>
        /// AmountText and CreatedDateText are stored separately and are not derived from Amount or
        /// CreatedDate, so they match only if the caller sets both.
        /// </summary>
        string _AmountText;
        DateTime _CreatedDate;
        string _CreatedDateText;
        int _ExpenseType;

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
        public int ExpenseType { get => _ExpenseType; set => _ExpenseType = value; }

        /// <summary>
        /// Clears all fields in current screen.
        /// </summary>
        public void Clear()
        {
        }        

        public decimal ExpenseAmount { get => Amount; set => Amount = value; }
        public DateTime ExpenseDate { get => CreatedDate; set => CreatedDate = value; }
        public DateTime Date => CreatedDate;
        public int ExpenseID { get => Id; set => Id = value; }
        public int ExpenseCategoryId { get => ExpenseType; set => ExpenseType = value; }
        public string ExpenseCategory { get; set; }
        /// <summary>
        /// Description and category are one value, so setting one overwrites the other.
        /// </summary>
        public string ExpenseDescription { get => ExpenseCategory; set => ExpenseCategory = value; }
        public string FixNo { get; set; }
        public bool CanDelete { get; set; }
        public string UniqueID { get; set; }
        public string DisplayIdentifier { get; set; }
        public string Platform { get; set; }
        public string RaffleState { get; set; }
        public string LoginID { get; set; }
        public DateTime Attime { get; set; }
        public string ImageSource { get; set; }
    }
}
