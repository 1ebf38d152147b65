/*
 * A past draw as a SQLite row with six balls and a BonusBall. It also holds a nullable draw date,
 * an insert date, and the game's type and name, with no record name column.
 */
using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitNewYorkLottoPastResult
    {
        [PrimaryKey, AutoIncrement]
        public Guid Id { get; set; }

        public int Ball1 { get; set; }

        public int Ball2 { get; set; }

        public int Ball3 { get; set; }

        public int Ball4 { get; set; }

        public int Ball5 { get; set; }

        public int Ball6 { get; set; }

        public int BonusBall { get; set; }

        public DateTime? DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }
    }
}
