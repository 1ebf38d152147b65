using Xamarin.Forms;

namespace LotteryBox
{
    /// <summary>The colors of the app's bars</summary>
    public static class CloneFrequenceColors
    {
        /// <summary>
        /// Expression-bodied, so the hex is parsed again on every read.
        /// </summary>
        public static Color BarColor => Color.FromHex("#264973");
    }
}
