using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;

namespace LotteryKit
{
    /// <summary>A game as the custom collection pages know it: its kind, the kind it is guessed as, and its ball sets</summary>
    public class GameDetailInfo
    {
        public GameType Type { get; set; }

        public GameType GuesserType { get; set; }

        public GameDetailInfo GameType => this;

        public List<BallSet> Balls { get; set; } = new List<BallSet>();
    }

    /// <summary>A set of balls of a game; -1 stands for a ball to match</summary>
    public class BallSet
    {
        public List<int> Ball { get; set; } = new List<int>();
    }

    /// <summary>The game of a custom collection</summary>
    public class GameDetail
    {
        /// <summary>
        /// A new game is Custom and is guessed as None until set otherwise.
        /// </summary>
        public GameDetailInfo Info { get; set; } = new GameDetailInfo { Type = GameType.Custom, GuesserType = GameType.None };
    }

    public static class Games
    {
        /// <summary>The game of the given kind</summary>
        public static Task<GameDetailInfo> GetInfoWithTypeAsync(GameType type) =>
            Task.FromResult(new GameDetailInfo { Type = type, GuesserType = type });
    }

    /// <summary>A combination of a custom collection: its balls, in the order given</summary>
    public class Combination
    {
        public Combination(IEnumerable<IEnumerable<Number>> balls, CombinationType combinationType)
        {
            // Nested sets are flattened into one list, so [[1,2],[3]] and [[1],[2,3]] give the
            // same Balls 1,2,3.
            Balls = balls.SelectMany(b => b).ToList();
            CombinationType = combinationType;
        }

        public List<Number> Balls { get; }

        public CombinationType CombinationType { get; set; }

        /// <summary>
        /// Only ball numbers in order count; CombinationType is ignored, so two types with the same
        /// balls are equal.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is Combination other && Balls.Select(b => b.BallNumber).SequenceEqual(other.Balls.Select(b => b.BallNumber));

        /// <summary>
        /// Joins the same numbers Equals compares ("1,2,3"), so equal combinations hash alike.
        /// </summary>
        public override int GetHashCode() => string.Join(",", Balls.Select(b => b.BallNumber)).GetHashCode();
    }

    /// <summary>Orders lists of balls by their numbers, ball by ball</summary>
    public class BallsComparer : IComparer<IEnumerable<Number>>
    {
        public int Compare(IEnumerable<Number> x, IEnumerable<Number> y)
        {
            // Zip stops at the shorter list; the first differing number decides, e.g. [1,5] before
            // [2].
            foreach (var (a, b) in x.Zip(y, (a, b) => (a.BallNumber, b.BallNumber)))
                if (a != b) return a.CompareTo(b);
            // When one list is a prefix of the other, the shorter comes first: [1,2] before
            // [1,2,3].
            return x.Count().CompareTo(y.Count());
        }
    }

    /// <summary>Two lists are equal when they hold the same items in the same order (balls by their numbers)</summary>
    public class ListComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        /// <summary>
        /// Number items are compared by BallNumber, so two Number objects with equal numbers count
        /// as the same.
        /// </summary>
        static object Key(T item) => item is Number number ? (object)number.BallNumber : item;

        public bool Equals(IEnumerable<T> x, IEnumerable<T> y) => x.Select(Key).SequenceEqual(y.Select(Key));

        public int GetHashCode(IEnumerable<T> list) => string.Join(",", list.Select(Key)).GetHashCode();
    }
}
