/*
 * A SQLite table row recording one app subscription purchase. PurchaseId, State and ProductId are
 * NOT NULL, so an insert that leaves any of them null fails.
 */
using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class AppSubscription
    {
        /// <summary>
        /// SQLite assigns the key on insert, so new rows leave it unset.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string PurchaseId { get; set; }
        public string PurchaseToken { get; set; }
        [NotNull]
        public string State { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public string Payload { get; set; }
        [NotNull]
        public string ProductId { get; set; }
        public bool AutoRenewing { get; set; }
        public string Name { get; set; }
        public int ItemType { get; set; } 

        public int UseCount { get; set; }
    }

}
