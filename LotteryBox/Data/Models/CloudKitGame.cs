/*
 * A game's latest draw, keyed by game type, so the table keeps one row per game. GetCurrentResult
 * copies the row into a CurrentResult, and the three game-named methods return that same copy.
 */
using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    /// <summary>
    /// The latest draw of a game, as CloudKit's Game record holds it
    /// </summary>
    public class CloudKitGame
    {
        [PrimaryKey]
        public int GameType { get; set; }

        public string CloudKitRecordId { get; set; }

        public DateTime DrawDate { get; set; }

        /// <summary>The drawn numbers, space separated</summary>
        public string WinningNumbers { get; set; }

        public string Multiplier { get; set; }

        public string Jackpot { get; set; }

        /// <summary>
        /// GameType fills both Id and GameId. WinningNumbers becomes DrawnNumbers and Multiplier
        /// becomes PowerPlay, so CurrentResult.ToHistoryItem can later split the numbers into
        /// balls.
        /// </summary>
        public CurrentResult GetCurrentResult() => new CurrentResult
        {
            Id = GameType,
            GameId = GameType,
            CloudKitRecordId = CloudKitRecordId,
            DrawDate = DrawDate,
            DrawnNumbers = WinningNumbers,
            PowerPlay = Multiplier,
            Jackpot = Jackpot
        };

        /// <summary>
        /// Each game-named variant only calls GetCurrentResult, so it reads no fields of its own.
        /// </summary>
        public CurrentResult GetCAFantasy5CurrentResult() => GetCurrentResult();

        public CurrentResult GetCASuperLottoCurrentResult() => GetCurrentResult();

        public CurrentResult GetCash4LifeCurrentResult() => GetCurrentResult();
    }
}
