using LotteryBox.Data.Enums;

namespace LotteryBox.Models
{
    /// <summary>
    /// A lottery game as the notification lists show it: its colors, and AltId, the name its messages carry
    /// </summary>
    public class LotteryGame
    {
        public GameType GameType { get; set; }

        public bool IsKeno => GameType == GameType.LottoKeno;

        public string BackgroundColor { get; set; } = "#FFFFFF";

        public string TextColor { get; set; } = "#000000";

        public string AltId => GameType.ToString();

        /// <summary>
        /// The cast is unchecked: a number with no GameType member still builds a game, and AltId
        /// then returns that number as text.
        /// </summary>
        public static LotteryGame Get(int gameType) => new LotteryGame { GameType = (GameType)gameType };
    }
}
