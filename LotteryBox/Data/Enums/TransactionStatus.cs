namespace LotteryBox.Data.Enums
{
    /// <summary>Whether a pool member's payment is still due (Pending) or paid (Completed)</summary>
    public enum TransactionStatus
    {
        /// <summary>
        /// Pending is 0, the value of a new, unset status.
        /// </summary>
        Pending,
        Completed
    }
}
