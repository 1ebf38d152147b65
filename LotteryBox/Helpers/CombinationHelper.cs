using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.Data;
using LotteryBox.Models;

namespace LotteryBox.Helpers
{
    /// <summary>Quick picks: random combinations drawn within a game's rule</summary>
    public static class CombinationHelper
    {
        /// <summary>
        /// One generator shared by every draw; Random is not thread safe, so Draw locks on it.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>
        /// A quick pick of the game: its main balls (horses for Daily Derby), then (when the mega ball is used) its extra balls, each set without
        /// repeats and within the game's range, in drawing order; totalNumbers are the numbers of the combination
        /// </summary>
        public static CombinationItem PickCombinationNumbers(int gameId, bool megaBallIsUsed, out List<int> totalNumbers) =>
            PickCombinationNumbers(GameInfoManager.CurrentGameRule?.GameType == gameId ? GameInfoManager.CurrentGameRule : PlatformStore.StandardGameRule(gameId),
                megaBallIsUsed, out totalNumbers);

        /// <summary>
        /// Main and extra balls are drawn separately, so a number may appear in both sets; Daily
        /// Derby's MaxItemA horses come from the main pool together with the main balls.
        /// </summary>
        public static CombinationItem PickCombinationNumbers(GameRule gameRule, bool megaBallIsUsed, out List<int> totalNumbers)
        {
            var combination = new CombinationItem { GameId = gameRule.GameType, GameName = gameRule.UUID };
            var main = Draw(gameRule.MaxMainPoolBalls + gameRule.MaxItemA, gameRule.MaxMainPool);
            var mega = megaBallIsUsed ? Draw(gameRule.MaxYellowPoolBalls, gameRule.MaxYellowPool) : new List<int>();
            combination.AllPickNumbers.AddRange(main.Select(n => new CombinationItem { Number = n, BallNumber = n.ToString() }));
            combination.AllPickNumbers.AddRange(mega.Select(n => new CombinationItem { Number = n, BallNumber = n.ToString(), IsMegaPoolNumber = true }));
            // Main numbers first, then extra ones, in the same order as AllPickNumbers.
            totalNumbers = main.Concat(mega).ToList();
            return combination;
        }

        /// <summary>count different numbers from 1 to max</summary>
        static List<int> Draw(int count, int max)
        {
            // Each number gets a random sort key and Take keeps the first count; ToList runs the
            // query inside the lock. When count exceeds max, only max numbers come back, e.g.
            // Draw(5, 3) gives 1 to 3 shuffled.
            lock (random)
                return Enumerable.Range(1, max).OrderBy(n => random.Next()).Take(count).ToList();
        }

        /// <summary>
        /// An empty list sums to 0.
        /// </summary>
        public static int TotalNumbersSum(List<int> totalNumbers) => totalNumbers.Sum();

        /// <summary>Whether the number may join the line: within the game's main balls and not in the line yet</summary>
        public static bool IsValidPositions(GameRule gameRule, string combinationNumber, int number) =>
            number >= 1 && number <= gameRule.MaxMainPool
            && !(combinationNumber ?? "").Split(',').Contains(number.ToString());
    }
}
