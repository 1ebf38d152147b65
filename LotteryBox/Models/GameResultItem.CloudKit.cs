/*
 * Adds to GameResultItem a constructor from loosely typed values, integer views over the ball
 * texts, and a conversion to HistoryItem. The B properties read and write the same Ball, MegaBall
 * and BonusBall texts, so either form can be used to set a draw.
 */
using System;

namespace LotteryBox.Models
{
    /// <summary>
    /// A draw as CloudKit's Game records and the past-result readers give it: the balls as numbers (B1.., MB1, BB are
    /// the Ball1.., MegaBall1, BonusBall texts) and the record's name
    /// </summary>
    public partial class GameResultItem
    {
        public GameResultItem(object gameType, object jackpot)
        {
            // The game type goes through its text: null becomes "0" and so 0, "5" becomes 5, and a
            // text that is not a whole number makes Convert.ToInt32 throw a FormatException.
            GameType = Convert.ToInt32(gameType?.ToString() ?? "0");
            Jackpot = jackpot?.ToString();
        }

        public string id { get; set; }

        public int GameId => GameType;

        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// B1 to B5 give 0 where the text is missing or not a number, while B6, B7, MB1, MB2 and BB
        /// give null; setting one writes the number back as text, so B1 = 7 stores "7" in Ball1.
        /// </summary>
        public int B1 { get => Number(Ball1) ?? 0; set => Ball1 = value.ToString(); }
        public int B2 { get => Number(Ball2) ?? 0; set => Ball2 = value.ToString(); }
        public int B3 { get => Number(Ball3) ?? 0; set => Ball3 = value.ToString(); }
        public int B4 { get => Number(Ball4) ?? 0; set => Ball4 = value.ToString(); }
        public int B5 { get => Number(Ball5) ?? 0; set => Ball5 = value.ToString(); }
        public int? B6 { get => Number(Ball6); set => Ball6 = value?.ToString(); }
        public int? B7 { get => Number(Ball7); set => Ball7 = value?.ToString(); }
        public int? MB1 { get => Number(MegaBall1); set => MegaBall1 = value?.ToString(); }
        public int? MB2 { get => Number(MegaBall2); set => MegaBall2 = value?.ToString(); }
        public int? BB { get => Number(BonusBall); set => BonusBall = value?.ToString(); }

        /// <summary>
        /// TryParse fails on null and on non-numeric text, which is how the getters above get their
        /// null.
        /// </summary>
        static int? Number(string ball) => int.TryParse(ball, out var number) ? number : (int?)null;

        /// <summary>The draw as the results and history lists show it</summary>
        public HistoryItem ToHistoryItem(bool isInBetBucket)
        {
            // The Has flags test only that a text is not null; they do not check that it parses as
            // a number.
            return new HistoryItem
            {
                GameType = GameType,
                DrawDate = DrawDate,
                BallNumber1 = Ball1,
                BallNumber2 = Ball2,
                BallNumber3 = Ball3,
                BallNumber4 = Ball4,
                BallNumber5 = Ball5,
                BallNumber6 = Ball6,
                MegaBallNumber = MegaBall1,
                MegaBallNumber2 = MegaBall2,
                BonusBall = BonusBall,
                HasBallNumber5 = Ball5 != null,
                HasBallNumber6 = Ball6 != null,
                HasMegaBall1 = MegaBall1 != null,
                HasMegaBall2 = MegaBall2 != null,
                HasBonusBall = BonusBall != null,
                JackpotAmount = Jackpot,
                IsInBetBucket = isInBetBucket
            };
        }
    }
}
