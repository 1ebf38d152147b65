/*
 * A past draw as a SQLite row. It holds seven numbers, B1 to B7, a non-nullable draw date, an
 * insert date, and the game's type and name. Its lowercase id property is stored in the RecordName
 * column, apart from the Guid key.
 */
using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitEuroJackpotPastResult
    {
        [PrimaryKey, AutoIncrement]
        public Guid Id { get; set; }

        /// <summary>The CloudKit record's name</summary>
        [Column("RecordName")]
        public string id { get; set; }

        public int B1 { get; set; }

        public int B2 { get; set; }

        public int B3 { get; set; }

        public int B4 { get; set; }

        public int B5 { get; set; }

        public int B6 { get; set; }

        public int B7 { get; set; }

        public DateTime DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }
    }
}
