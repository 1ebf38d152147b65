using System.Globalization;
using Xamarin.Forms;

namespace LotteryBox.Utilities
{
    /// <summary>The conversions the check of a custom game uses on the numbers, prizes and ball colors it shows</summary>
    public static class ConversionExtensions
    {
        /// <summary>
        /// Text that is not a number, null, or out of int range gives 0. For example, "12a" gives
        /// 0.
        /// </summary>
        public static int ToInt(this string text) => int.TryParse(text, out var value) ? value : 0;

        /// <summary>"1500000" as "$1,500,000"; a text that is not a number stays as it is</summary>
        public static string DollarSignAndCommas(this string amount) =>
            decimal.TryParse(amount?.Trim('$').Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out var value)
                ? value.ToString("$#,##0.##", CultureInfo.InvariantCulture) : amount;

        /// <summary>
        /// Each channel is a 0–1 double that is scaled and truncated. For example, R 0.5 gives 127,
        /// written "7F". Alpha is dropped.
        /// </summary>
        public static string Rgb2Hex(this Color color) =>
            $"#{(int)(color.R * 255):X2}{(int)(color.G * 255):X2}{(int)(color.B * 255):X2}";
    }
}
