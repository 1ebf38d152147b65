namespace LotteryBox.Data.Enums
{
    /// <summary>Money out (Debit) or in (Credit)</summary>
    public enum TransactionType
    {
        /// <summary>
        /// Debit is 0, so an unset type reads as Debit.
        /// </summary>
        Debit,
        Credit
    }
}
