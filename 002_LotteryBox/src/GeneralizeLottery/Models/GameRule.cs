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

        #region Quick pick

        /// <summary>The game's name: the key of its rule</summary>
        public string UUID { get; set; }

        public int ID => GameType;

        /// <summary>How many main balls a line has, and the highest of them (the lowest is 1)</summary>
        public int MaxMainPoolBalls { get; set; }

        public int MaxMainPool { get => MainBallMax; set => MainBallMax = value; }

        /// <summary>How many extra (mega, star, yellow) balls a line has, and the highest of them</summary>
        public int MaxYellowPoolBalls { get; set; }

        public int MaxYellowPool { get => PowerballBallMax; set => PowerballBallMax = value; }

        public int MaxSpecialPoolBalls => MaxYellowPoolBalls;

        public int MaxSpecialPoolNumber => MaxYellowPool;

        public int MaxY5Balls => MaxYellowPoolBalls;

        public int MaxY5PoolNumber => MaxYellowPool;

        /// <summary>Daily Derby: the numbers after the main balls (horses), drawn from 1 to MaxMainPoolBallsSum</summary>
        public int MaxItemA { get; set; }

        public int MaxMainPoolBallsSum { get; set; }

        /// <summary>The balls a line of the game bets on</summary>
        public int SizeOfBet => MaxMainPoolBalls + MaxYellowPoolBalls + MaxItemA;

        public System.Collections.Generic.List<string> MainBall { get; set; } = new System.Collections.Generic.List<string>();

        public System.Collections.Generic.List<string> MegaBall { get; set; } = new System.Collections.Generic.List<string>();

        #endregion
    }
}
