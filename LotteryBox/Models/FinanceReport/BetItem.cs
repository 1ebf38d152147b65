namespace LotteryBox.Models
{
    /// <summary>A line of the finance report: the amount played and won on a kind of game</summary>
    public class BetItem
    {
        /// <summary>
        /// GameType here is the display text of the kind of game, not a GameType number.
        /// </summary>
        public double Amount { get; set; }
        public double Won { get; set; }
        public string GameType { get; set; }
        public bool GameTypeVisible { get; set; }
    }
}
