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
        public int MinimumNumberOfBallsToMatch { get; set; }

        /// <summary>
        /// Bonus ball matching is not done through balls, it is a separate entry. 
        /// So we need to call it out in the model
        /// </summary>
        public bool NeedsBonusBallValidation { get; set; }

        #endregion

        #region Quick pick

        /// <summary>The game's name: the key of its rule</summary>
        public string UUID { get; set; }

        /// <summary>
        /// ID is a read-only name for GameType.
        /// </summary>
        public int ID => GameType;

        /// <summary>How many main balls a line has, and the highest of them (the lowest is 1)</summary>
        public int MaxMainPoolBalls { get; set; }

        /// <summary>
        /// MaxMainPool and MainBallMax share storage, as MaxYellowPool and PowerballBallMax do
        /// below.
        /// </summary>
        public int MaxMainPool { get => MainBallMax; set => MainBallMax = value; }

        /// <summary>How many extra (mega, star, yellow) balls a line has, and the highest of them</summary>
        public int MaxYellowPoolBalls { get; set; }

        public int MaxYellowPool { get => PowerballBallMax; set => PowerballBallMax = value; }

        /// <summary>
        /// The Special and Y5 names only read the yellow values; set them through
        /// MaxYellowPoolBalls and MaxYellowPool.
        /// </summary>
        public int MaxSpecialPoolBalls => MaxYellowPoolBalls;

        public int MaxSpecialPoolNumber => MaxYellowPool;

        public int MaxY5Balls => MaxYellowPoolBalls;

        public int MaxY5PoolNumber => MaxYellowPool;

        /// <summary>Daily Derby: the numbers after the main balls (horses), drawn from 1 to MaxMainPoolBallsSum</summary>
        public int MaxItemA { get; set; }

        public int MaxMainPoolBallsSum { get; set; }

        /// <summary>The balls a line of the game bets on</summary>
        public int SizeOfBet => MaxMainPoolBalls + MaxYellowPoolBalls + MaxItemA;

        /// <summary>
        /// Both lists start empty rather than null.
        /// </summary>
        public System.Collections.Generic.List<string> MainBall { get; set; } = new System.Collections.Generic.List<string>();

        public System.Collections.Generic.List<string> MegaBall { get; set; } = new System.Collections.Generic.List<string>();
        #endregion

        #region Checking numbers

        /// <summary>The balls of a combination (main balls and mega ball) and of the text that holds them</summary>
        public int NumberOfBalls { get; set; }
        public int Length { get; set; }
        public bool HasMegaBall { get; set; }
        public bool HasMegaBallEntry { get; set; }
        public bool HasMegaBallEntry2 { get; set; }
        public bool IsDailyDerby { get; set; }
        public bool IsCA_Fantasy5 { get; set; }
        public bool IsCA_Daily4 { get; set; }

        /// <summary>The message shown while no draw can be checked, and whether checking is off for the game</summary>
        public string CheckPossiblyText { get; set; }
        public bool IsNoCheckPossiblyConfigured { get; set; }

        /// <summary>The pools checked at once, by their number after '#' in the checked numbers</summary>
        public System.Collections.Generic.Dictionary<int, string> PoolIds { get; set; } = new System.Collections.Generic.Dictionary<int, string>();

        /// <summary>The prizes by match: "5+1", "5", ..., "0+1" (main balls matched, +1 with the mega ball), or a named match ("p")</summary>
        public System.Collections.Generic.Dictionary<string, string> Prizes { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>The ball at index of the numbers text ("5 12 23 34 45 6", optionally followed by "#pool")</summary>
        public string GetBallSubstringAt(int index, string numbers)
        {
            // Text after '#' is dropped and repeated spaces are skipped. For "5 12 23 34 45 6#2",
            // index 5 gives "6" and index 6 gives "". A null text throws, and index must not be
            // negative.
            var balls = numbers.Split('#')[0].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return index < balls.Length ? balls[index] : string.Empty;
        }

        /// <summary>The prize of a named match, null when it wins nothing</summary>
        public string GetStringAmount(int combinations, string match, string matchedText = null)
        {
            // A null match, or one missing from Prizes, gives null.
            return match != null && Prizes.TryGetValue(match, out var prize) ? prize : null;
        }

        /// <summary>The prize of matchingLength main balls, with or without the mega ball; null when it wins nothing
        /// (fewer main balls than minBallSetting win only with the mega ball)</summary>
        public string GetStringAmount(int matchingLength, bool? megaBallMatch, int minBallSetting)
        {
            // A null megaBallMatch counts as no mega ball. With minBallSetting 3, two balls alone
            // give null, two with the mega ball look up "2+1", and three alone look up "3".
            if (matchingLength < minBallSetting && megaBallMatch != true)
                return null;

            return GetStringAmount(1, matchingLength + (megaBallMatch == true ? "+1" : string.Empty));
        }

        #endregion
    }
}
