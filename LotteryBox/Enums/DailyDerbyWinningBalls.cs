namespace LotteryBox.Enums
{
    /// <summary>The colored balls that close a Daily Derby quick pick line</summary>
    public enum DailyDerbyWinningBalls
    {
        /// <summary>
        /// Numbered from 1, so 0 matches no color.
        /// </summary>
        Blue = 1,
        Red = 2,
        Yellow = 3
    }
}
