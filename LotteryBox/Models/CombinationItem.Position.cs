using System.Linq;

namespace LotteryBox.Models
{
    public partial class CombinationItem
    {
        /// <summary>The place a claim names ("1st", "2", "Position 3") as a number, 0 when it names none</summary>
        public static int GetPositionValue(string claimPosition) =>
            int.TryParse(new string((claimPosition ?? string.Empty).Where(char.IsDigit).ToArray()), out var position) ? position : 0;
    }
}
