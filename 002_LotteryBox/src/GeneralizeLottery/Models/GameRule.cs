namespace LotteryBox.Models
{
    /// <summary>
    /// Validation of mega balls and all ball numbers are handled in view behaviors
    /// </summary>
    public class GameRule
    {
        #region Properties

        public int GameType { get; set; }

        public int CustomGameType { get; set; }

        public int MainBallMin { get; set; }

        public int MainBallMax { get; set; }

        public int PowerballBallMax { get; set; }

        public string MegaBallName { get; set; }

        public int CustomRangeInterval { get; set; }

        /// <summary>
        /// The total number of balls, including mega balls, in the game
        /// </summary>
        public int MininumNumberOfBallsToMatch { get; set; }

        /// <summary>
        /// Bonus ball matching is not done through balls, it is a separate entry. 
        /// So we need to call it out in the model
        /// </summary>
        public bool NeedsBonusBallValidation { get; set; }

        #endregion
    }
}
