/*
 * Stores a pool as a sqlite-net row with its game, date, money amounts and an optional draw date
 * range; the nullable draw dates are stored as NULL when unset.
 */
using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class Pool
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string Name { get; set; }
        [NotNull]
        public int GameType { get; set; }
        [NotNull]
        public DateTime PoolDate { get; set; }
        public bool HasMembers { get; set; }
        public decimal ContributionCost { get; set; }
        public decimal Fund { get; set; }
        public DateTime? DrawStartDate { get; set; }
        public DateTime? DrawEndDate { get; set; }
        public string GameName { get; set; }

        /// <summary>
        /// Read-only alias of Name, kept out of the table.
        /// </summary>
        [Ignore]
        public string Title => Name;
    }
}
