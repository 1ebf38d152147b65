using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    // The records a historic or simulated pool keeps beside it; deleting the pool deletes them.

    public class PoolValidation
    {
        /// <summary>
        /// Id is 0 until SQLite assigns it on insert.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// Ties the record to its pool by the pool's Id.
        /// </summary>
        public int PoolId { get; set; }
    }

    public class PoolWinner
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int PoolId { get; set; }
    }

    public class PoolWinnerHistory
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int PoolId { get; set; }
    }

    public class PoolBonification
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PoolRefund
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PoolRetirement
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PoolDates
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    public class PoolPrize
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }

    /// <summary>A member's payment into a pool (debit) or the pool's matching entry (credit, no contact)</summary>
    public class PoolMember
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int PoolId { get; set; }
        /// <summary>
        /// Null on the pool's credit entry and set on a member's debit, so the contacts of a pool
        /// are read only from debit rows.
        /// </summary>
        public int? ContactId { get; set; }
        public decimal Amount { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Status and Type hold enum names as text (TransactionStatus, TransactionType), so
        /// renaming an enum member stops stored rows from matching it.
        /// </summary>
        public string Status { get; set; }
        public string Type { get; set; }
        /// <summary>The game of a pool's manager entry (Type "Manager")</summary>
        [Ignore]
        public LotteryBox.Models.GameInfoDetail GameDetail { get; set; }
    }
}
