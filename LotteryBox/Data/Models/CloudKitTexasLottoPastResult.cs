/*
 * A past draw as a SQLite row with six numbers, n1 to n6. It holds a nullable draw date, an insert
 * date, and the game's type and name.
 */
using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitTexasLottoPastResult
    {
        [PrimaryKey, AutoIncrement]
        public Guid Id { get; set; }

        public int n1 { get; set; }

        public int n2 { get; set; }

        public int n3 { get; set; }

        public int n4 { get; set; }

        public int n5 { get; set; }

        public int n6 { get; set; }

        public DateTime? DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }
    }
}
