using System;
using System.Collections.Generic;
using System.Linq;

namespace LotteryBox.ViewModels.Games
{
    /// <summary>
    /// A pool game's draw: digit games draw each digit from 0 to 9 (digits may repeat, order counts);
    /// lotto games draw distinct numbers from 1 to the game's highest number, shown in ascending order
    /// </summary>
    public abstract class PoolController
    {
        /// <summary>
        /// One generator is shared by every draw and guarded by a lock, because Random is not
        /// thread-safe.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>Each number from its own drum of <paramref name="lowest"/> to <paramref name="highest"/>: numbers may repeat</summary>
        protected static List<int> DrawFromDrums(int count, int lowest, int highest)
        {
            // Random.Next excludes its upper bound, hence highest + 1. For example,
            // DrawFromDrums(2, 1, 31) can yield any of 1 to 31 for each number.
            lock (random)
                return Enumerable.Range(0, count).Select(_ => random.Next(lowest, highest + 1)).ToList();
        }

        /// <summary>
        /// Each digit is drawn from 0 to 9, and repeats are allowed.
        /// </summary>
        protected static List<int> DrawDigits(int count) => DrawFromDrums(count, 0, 9);

        /// <summary>
        /// Shuffles 1..highest by random sort keys, keeps the first count numbers and sorts them
        /// ascending. DrawNumbers(6, 49) gives six distinct numbers from 1 to 49. A count above
        /// highest yields only highest numbers.
        /// </summary>
        protected static List<int> DrawNumbers(int count, int highest)
        {
            // ToList runs inside the lock. The query is deferred, so without it the generator
            // would be used after the lock is released.
            lock (random)
                return Enumerable.Range(1, highest).OrderBy(_ => random.Next()).Take(count).OrderBy(n => n).ToList();
        }

        /// <summary>The draw of the game with the given name (as the pools name their games); empty for another game</summary>
        public static List<int> Draw(string gameName)
        {
            // Names are matched exactly, case included. An unknown name gives an empty list, never
            // null.
            switch (gameName)
            {
                case "Pick 2": return new Pool2Controller().GetTwoDigitsDrawWinningNumbers();
                case "Pick 3": return new Pool3Controller().Get3DDrawWinningNumbers();
                case "Pick 4": return new Pool4Controller().Get4DDrawWinningNumbers();
                case "5D Lotto": return new Pool5DController().Get5DDrawWinningNumbers();
                case "Pick 6": return new Pool6Controller().Get6DDrawWinningNumbers();
                case "Ultra Lotto 6/58": return new Pool6UController().Get6UDrawWinningNumbers();
                case "Grand Lotto 6/55": return new Pool6LController().Get6LDrawWinningNumbers();
                case "Super Lotto 6/49": return new Pool6JController().Get6JDrawWinningNumbers();
                case "Mega Lotto 6/45": return new Pool6MController().Get6MDrawWinningNumbers();
                case "Lotto 6/42": return new Pool6KController().Get6KDrawWinningNumbers();
                case "2D Lotto": return new Pool2LController().Get2LDrawWinningNumbers();
                default: return new List<int>();
            }
        }
    }

    public class Pool2Controller : PoolController
    {
        public List<int> GetTwoDigitsDrawWinningNumbers() => DrawDigits(2);
    }

    public class Pool3Controller : PoolController
    {
        public List<int> Get3DDrawWinningNumbers() => DrawDigits(3);
    }

    public class Pool4Controller : PoolController
    {
        public List<int> Get4DDrawWinningNumbers() => DrawDigits(4);
    }

    public class Pool5DController : PoolController
    {
        public List<int> Get5DDrawWinningNumbers() => DrawDigits(5);
    }

    public class Pool6Controller : PoolController
    {
        public List<int> Get6DDrawWinningNumbers() => DrawDigits(6);
    }

    public class Pool6UController : PoolController
    {
        public List<int> Get6UDrawWinningNumbers() => DrawNumbers(6, 58);
    }

    public class Pool6LController : PoolController
    {
        public List<int> Get6LDrawWinningNumbers() => DrawNumbers(6, 55);
    }

    public class Pool6JController : PoolController
    {
        public List<int> Get6JDrawWinningNumbers() => DrawNumbers(6, 49);
    }

    public class Pool6MController : PoolController
    {
        public List<int> Get6MDrawWinningNumbers() => DrawNumbers(6, 45);
    }

    public class Pool6KController : PoolController
    {
        public List<int> Get6KDrawWinningNumbers() => DrawNumbers(6, 42);
    }

    /// <summary>2D Lotto: two numbers from 1 to 31, each from its own drum (they may repeat)</summary>
    public class Pool2LController : PoolController
    {
        public List<int> Get2LDrawWinningNumbers() => DrawFromDrums(2, 1, 31);
    }
}
