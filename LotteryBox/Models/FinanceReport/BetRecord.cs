using System;

namespace LotteryBox.Models.FinanceReport
{
    /// <summary>A bet that the finance report sums: when, how much was played and how much was won</summary>
    public class BetRecord
    {
        public DateTime Date { get; set; }
        public double Amount { get; set; }
        public double AmountWon { get; set; }

        // The names the report reads for lottery, scratcher and custom game bets
        public DateTime ScanDate => Date;
        /// <summary>
        /// All of these read the same two values. Setting Date moves ScanDate, UnmodifiedScanDate
        /// and DatePlayed together.
        /// </summary>
        public DateTime UnmodifiedScanDate => Date;
        public DateTime DatePlayed => Date;
        public double AmountPlayed => Amount;
        public double UnmodifiedAmountWon => AmountWon;
    }
}
