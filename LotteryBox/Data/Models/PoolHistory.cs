using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.Models;
using SQLite;

namespace LotteryBox.Data.Models
{
    /// <summary>A check kept in the history: the numbers checked (the pool), the draw and what they won</summary>
    public class PoolHistory : IPoolHistory
    {
        [PrimaryKey, AutoIncrement]
        public int idPoolHistory { get; set; }

        public string PoolHistoryName { get; set; }

        /// <summary>The historic or simulated pool the record belongs to, and the record's id under the name the pool pages use</summary>
        public int PoolId { get; set; }

        /// <summary>
        /// [Ignore] alias for idPoolHistory, the real key.
        /// </summary>
        [Ignore]
        public int Id { get => idPoolHistory; set => idPoolHistory = value; }

        public int GameType { get; set; }

        public DateTime DrawDate { get; set; }

        /// <summary>The prize, null when the numbers won nothing</summary>
        public string AmountWon { get; set; }

        public DateTime CheckDate { get; set; }

        [Ignore]
        public string Outcome => $"{DrawDate:d}: {AmountWon ?? "no prize"}";

        /// <summary>The checks of the same numbers (the pool's draws), as the history lists them</summary>
        [Ignore]
        public List<PoolHistory> Draws { get; set; } = new List<PoolHistory>();

        /// <summary>
        /// Raises chartHeight to at least 40 per draw and never lowers it. For example, 3 draws
        /// with a height of 100 gives 120.
        /// </summary>
        public PoolVotes Add(ref double chartHeight)
        {
            chartHeight = Math.Max(chartHeight, 40 * Draws.Count);
            return new PoolVotes(Draws);
        }

        /// <summary>
        /// Takes one per draw from 360, so the result goes negative past 360 draws.
        /// </summary>
        public int PercentageLeftover() => 360 - Draws.Count;
    }
}
