namespace LotteryBox.iOS.Helpers
{
    /// <summary>Keeps a list's cell taps from running again while one is handled</summary>
    public static class CellTapGuard
    {
        /// <summary>
        /// One flag shared by every list that uses it; a tap that arrives while it is true is
        /// dropped.
        /// </summary>
        public static bool IsWorking { get; set; }
    }
}
