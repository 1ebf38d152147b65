using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Enums;

namespace LotteryBox.Fakes
{
    /// <summary>The result of a play's calculation: its numbers (also one by one) and its cost and winnings</summary>
    public class CalculationResult
    {
        public string DrawNumbers { get; set; }
        public decimal TotalCost { get; set; }
        public decimal AmountToWin { get; set; }
        public decimal TotalWinAmountDraw { get; set; }
        /// <summary>
        /// The first seven numbers given, with 0 for any that is missing or not a number.
        /// </summary>
        public int OutValue1 { get; set; }
        public int OutValue2 { get; set; }
        public int OutValue3 { get; set; }
        public int OutValue4 { get; set; }
        public int OutValue5 { get; set; }
        public int OutValue6 { get; set; }
        public int OutValue7 { get; set; }
    }

    /// <summary>A stand-in calculation of a play: no prices are known, so it costs and wins nothing</summary>
    public static class mCalculation
    {
        public static CalculationResult CalculateResult(CombinationType combinationType, int sizeOfBet, Purchase currentGame, string numbers)
        {
            // Entries that are not numbers become 0, and seven zeros are added so values[0] to
            // values[6] always exist. For example, "3,x,9" gives 3, 0, 9, 0, 0, 0, 0. A null
            // numbers throws.
            var values = numbers.Split(',').Select(n => int.TryParse(n, out var v) ? v : 0).Concat(Enumerable.Repeat(0, 7)).ToArray();
            return new CalculationResult
            {
                DrawNumbers = string.Join(",", values.Take(sizeOfBet).Where(v => v != 0)),
                OutValue1 = values[0], OutValue2 = values[1], OutValue3 = values[2], OutValue4 = values[3],
                OutValue5 = values[4], OutValue6 = values[5], OutValue7 = values[6]
            };
        }
    }

    public static class G
    {
        /// <summary>The type of a pool of lottery numbers</summary>
        public const int StrLottery = 0;
    }
}
