/*
 * A plain data carrier summarizing one pool: its name, game type, date, money figures, counts,
 * optional draw range and related ids. It has no SQLite attributes.
 */
using System;

namespace LotteryBox.Data.Models
{
    public class PoolDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int GameType { get; set; }
        public DateTime PoolDate { get; set; }
        public bool HasMembers { get; set; }
        public decimal ContributionCost { get; set; }
        public decimal Fund { get; set; }
        public int ContactCount { get; set; }
        public int CombinationCount { get; set; }
        /// <summary>
        /// The draw dates are nullable, so code that reads them must handle a missing start or end.
        /// </summary>
        public DateTime? DrawStartDate { get; set; }
        public DateTime? DrawEndDate { get; set; }
        /// <summary>
        /// A read-only alias of Id; changing Id is the only way to change it.
        /// </summary>
        public int PoolId => Id;
        public int BonificationId { get; set; }
        public int RefundId { get; set; }
        public int RetirementId { get; set; }
        public int DatesId { get; set; }
        public int ResultId { get; set; }
    }
}
