/*
 * A SQLite row holding one lottery combination in a pool. It stores six main balls and two mega
 * balls as text, the pool it belongs to, a tag flag, the ticket date, the game rule and game type,
 * and optional race and horse details. Members marked Ignore are computed or set in memory and are
 * not stored in the table.
 */
using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class PoolCombination
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// The NOT NULL constraint rejects a null ball at insert, so an unused slot has to hold an
        /// empty string. CombinationArray drops empty slots.
        /// </summary>
        [NotNull]
        public string Ball1 { get; set; }
        [NotNull]
        public string Ball2 { get; set; }
        [NotNull]
        public string Ball3 { get; set; }
        [NotNull]
        public string Ball4 { get; set; }
        [NotNull]
        public string Ball5 { get; set; }
        [NotNull]
        public string Ball6 { get; set; }
        [NotNull]
        public string MegaBall1 { get; set; }

        [NotNull]
        public string MegaBall2 { get; set; }

        [NotNull]
        public int PoolId { get; set; }

        [NotNull]
        public bool IsTagged { get; set; }

        [NotNull]
        public DateTime TicketDate { get; set; }

        [NotNull]
        public int GameRuleType { get; set; }

        [NotNull]
        public int GameType { get; set; }

        /// <summary>
        /// Unlike the ball columns, these accept null.
        /// </summary>
        public string RaceTime { get; set; }

        public string Horse1Name { get; set; }
        public string Horse2Name { get; set; }
        public string Horse3Name { get; set; }
        public string GameName { get; set; }

        public PoolCombination()
        {

        }

        /// <summary>The combination's balls, main balls then mega balls</summary>
        [Ignore]
        public string[] CombinationArray => System.Array.FindAll(new[] { Ball1, Ball2, Ball3, Ball4, Ball5, Ball6, MegaBall1, MegaBall2 }, b => !string.IsNullOrEmpty(b));

        /// <summary>The prize the combination wins when it matches</summary>
        [Ignore]
        public string Prize { get; set; }

        /// <summary>
        /// Gives the abbreviated day name, then month and day without leading zeros, then the
        /// four-digit year. The day name and the "/" separator both follow the current culture.
        /// </summary>
        [Ignore]
        public string DateOnlyShortWithDayOfWeek => TicketDate.ToString("ddd M/d/yyyy");
    }
}
