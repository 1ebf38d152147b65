/*
 * Turns each stored past-draw record type into a GameResultItem, the one shape the results use for
 * every game. Each ToGameResult overload starts from Result, which fills the game fields, then
 * copies the main balls into B1 onward and any extra ball into MB1, MB2 or BB. Overloads for
 * records whose fields are named B1 to B7 also copy id, and the others leave it unset.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Models;

namespace LotteryBox.Data.Models
{
    /// <summary>
    /// A stored past draw of a game as a game result
    /// </summary>
    public static class PastResultExtensions
    {
        /// <summary>
        /// GameType is the enum's int and GameName is its name, so GameType.Powerball gives
        /// "Powerball". A null draw date becomes default(DateTime), which is 0001-01-01.
        /// </summary>
        static GameResultItem Result(GameType game, System.DateTime? drawDate) =>
            new GameResultItem { GameType = (int)game, GameName = game.ToString(), DrawDate = drawDate ?? default };

        public static GameResultItem ToGameResult(this CloudKitPowerballPastResult r)
        {
            var result = Result(GameType.Powerball, r.DrawDate);
            // The Powerball goes to MB1, the slot that the extra ball of Mega Millions, Lucky for
            // Life and EuroJackpot also uses.
            result.B1 = r.Ball1; result.B2 = r.Ball2; result.B3 = r.Ball3; result.B4 = r.Ball4; result.B5 = r.Ball5; result.MB1 = r.Powerball;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitNewYorkLottoPastResult r)
        {
            var result = Result(GameType.NewYorkLotto, r.DrawDate);
            // New York Lotto's six balls fill B1 to B6, and its bonus ball goes to BB rather than
            // MB1.
            result.B1 = r.Ball1; result.B2 = r.Ball2; result.B3 = r.Ball3; result.B4 = r.Ball4; result.B5 = r.Ball5; result.B6 = r.Ball6; result.BB = r.BonusBall;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitNorthCarolinaCash5PastResult r)
        {
            var result = Result(GameType.NorthCarolinaCash5, r.DrawDate);
            // Only five balls are copied, so B6 and the extra-ball slots keep their defaults.
            result.B1 = r.Ball1; result.B2 = r.Ball2; result.B3 = r.Ball3; result.B4 = r.Ball4; result.B5 = r.Ball5;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitMissouriShowMeCashPastResult r)
        {
            var result = Result(GameType.MOShowMeCash, r.DrawDate);
            result.B1 = r.Ball1; result.B2 = r.Ball2; result.B3 = r.Ball3; result.B4 = r.Ball4; result.B5 = r.Ball5;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitMissourriLottoPastResult r)
        {
            var result = Result(GameType.MissourriLotto, r.DrawDate);
            // This game has six main balls and no extra ball, so B6 is filled and MB1 is not.
            result.id = r.id; result.B1 = r.B1; result.B2 = r.B2; result.B3 = r.B3; result.B4 = r.B4; result.B5 = r.B5; result.B6 = r.B6;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitMegaMillionsPastResult r)
        {
            var result = Result(GameType.MegaMillions, r.DrawDate);
            result.id = r.id; result.B1 = r.B1; result.B2 = r.B2; result.B3 = r.B3; result.B4 = r.B4; result.B5 = r.B5; result.MB1 = r.B6;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitLuckyForLifePastResult r)
        {
            var result = Result(GameType.LuckyForLife, r.DrawDate);
            result.id = r.id; result.B1 = r.B1; result.B2 = r.B2; result.B3 = r.B3; result.B4 = r.B4; result.B5 = r.B5; result.MB1 = r.B6;
            return result;
        }

        public static GameResultItem ToGameResult(this CloudKitEuroJackpotPastResult r)
        {
            var result = Result(GameType.EuroJackpot, r.DrawDate);
            // B6 and B7 are the two extra balls, kept in MB1 and MB2.
            result.id = r.id; result.B1 = r.B1; result.B2 = r.B2; result.B3 = r.B3; result.B4 = r.B4; result.B5 = r.B5; result.MB1 = r.B6; result.MB2 = r.B7;
            return result;
        }
    }
}
