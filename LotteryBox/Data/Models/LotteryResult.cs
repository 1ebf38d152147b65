/*
 * Holds one stored draw result as a sqlite-net table row, with every drawn value kept as text so
 * one row shape can carry games that fill only some of the ball, mega ball, power play, horse or
 * bonus fields.
 */
using SQLite;
using System;

namespace LotteryBox.Data.Models
{
    public class LotteryResult
    {
        /// <summary>
        /// SQLite assigns the key on insert, so a new row leaves it at zero.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Ball1 { get; set; }
        public string Ball2 { get; set; }
        public string Ball3 { get; set; }
        public string Ball4 { get; set; }
        public string Ball5 { get; set; }
        public string Ball6 { get; set; }
        public string MegaBall1 { get; set; }
        public string MegaBall2 { get; set; }
        public string PowerPlay { get; set; }
        [NotNull]
        public DateTime DrawDate { get; set; }
        [NotNull]
        public DateTime InsertDate { get; set; }
        [NotNull]
        public int GameType { get; set; }
        public string RaceTime { get; set; }
        public string Horse1Name { get; set; }
        public string Horse2Name { get; set; }
        public string Horse3Name { get; set; }
        public string BonusBall { get; set; }
        public string GameName { get; set; }
    }
}
