using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Helpers
{
    /// <summary>The game the pick pages work on: its information, its rule and its purchase</summary>
    public static class GameInfoManager
    {
        /// <summary>
        /// Set together by SetCurrentGame; writing one alone leaves the others describing a
        /// different game.
        /// </summary>
        public static GameInfo CurrentGameInfo { get; set; }

        public static GameRule CurrentGameRule { get; set; }

        public static Purchase CurrentGame { get; set; }

        /// <summary>Makes the game of the rule the current one</summary>
        public static void SetCurrentGame(GameRule gameRule, Purchase purchase)
        {
            CurrentGameRule = gameRule;
            CurrentGame = purchase;
            // Built from the rule passed in, so it matches CurrentGameRule. The same rule stands
            // for all seven days, and the balls per spin are fixed at main balls plus horses, e.g.
            // 5 + 0 gives 5.
            CurrentGameInfo = GetGameInfo(gameRule);
        }

        /// <summary>The information of a game: one rule notation per ball number, its rule on every day of the week</summary>
        public static GameInfo GetGameInfo(GameRule gameRule) => new GameInfo
        {
            GameName = gameRule.UUID,
            GameType = gameRule.GameType,
            CustomGameType = gameRule.CustomGameType,
            IsCustomGame = gameRule.CustomGameType != 0,
            MainBallMin = 1,
            MainBallMax = gameRule.MaxMainPool,
            HasMegaBall1 = gameRule.MaxYellowPoolBalls > 0,
            MegaBallName = gameRule.MegaBallName,
            IsDailyDerby = gameRule.MaxItemA > 0,
            MinimumNumberOfBallsPerSpin = gameRule.MaxMainPoolBalls + gameRule.MaxItemA,
            MaximumNumberOfBallsPerSpin = gameRule.MaxMainPoolBalls + gameRule.MaxItemA,
            MainBallRuleNotationList = Notations(gameRule.MaxMainPool, "White"),
            MegaBallRuleNotationList = Notations(gameRule.MaxYellowPool, "Red"),
            PurchaseDaysRuleList = Enumerable.Repeat(gameRule, 7).ToList()
        };

        /// <summary>
        /// Keys run from 1 to max, one notation per ball, each with a single colour, e.g. max 3
        /// gives keys 1, 2, 3; a max of 0 gives an empty list.
        /// </summary>
        static List<KeyValuePair<int, RuleNotation>> Notations(int max, string colour) =>
            Enumerable.Range(1, max).Select(n => new KeyValuePair<int, RuleNotation>(n,
                new RuleNotation { Colours = new List<BallColour> { new BallColour { Colour = colour } } })).ToList();

        /// <summary>The index of the day in a game's PurchaseDaysRuleList</summary>
        public static int GetScrubberDate(this DayOfWeek day) => (int)day;
    }
}
