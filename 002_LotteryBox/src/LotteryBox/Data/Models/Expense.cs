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
        public int Year { set; get; }
    }
}
