/*
 * Defines one SQLite-mapped expense record. Id is assigned by the database on insert, and the
 * [Ignore] properties are read-only aliases computed from stored columns rather than extra
 * columns.
 */
namespace LotteryBox.Data.Models
{
    using System;
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

    public class Expense
    {
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        [NotNull]
        public string Name { set; get; }
        ///<summary>
        ///value stored from GetCustomGameTypeEnum
        ///</summary>
        [NotNull]
        public int ExpenseType { set; get; }
        [NotNull]
        public DateTime CreatedDate { set; get; }
        [NotNull]
        public decimal Amount { set; get; }
        /// <summary>
        /// Year is stored as its own column and is not derived from CreatedDate here.
        /// </summary>
        public int Year { set; get; }
        [Ignore]
        public int ID => Id;
        /// <summary>
        /// ExpenseDate and Attime both return CreatedDate, so changing CreatedDate changes all
        /// three.
        /// </summary>
        [Ignore]
        public DateTime ExpenseDate => CreatedDate;
        [Ignore]
        public DateTime Attime => CreatedDate;
        [Ignore]
        public string ExpenseDescription => Name;
        public string FixNo { set; get; }
        public bool CanDelete { set; get; }
        public string UniqueID { set; get; }
        public string DisplayIdentifier { set; get; }
        public string Platform { set; get; }
        public string RaffleState { set; get; }
        public string LoginID { set; get; }
    }
}
