namespace LotteryBox.Models
{
    /// <summary>
    /// A custom game's quick pick range: its low end (Points) and high end (MaxPoints), kept as a CustomRange row
    /// </summary>
    public class CustomGamePointRange
    {
        public int Points { get; set; }

        public int MaxPoints { get; set; }

        /// <summary>
        /// GameName ties the range to its custom game; nothing here checks that Points is at most
        /// MaxPoints.
        /// </summary>
        public string GameName { get; set; }
    }
}
