using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitCash4LifePastResult
    {
        /// <summary>
        /// The key is not generated on insert; callers set Id.
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        public string Ball1 { get; set; }

        public string Ball2 { get; set; }

        public string Ball3 { get; set; }

        public string Ball4 { get; set; }

        public string Ball5 { get; set; }

        public string CashBall { get; set; }

        /// <summary>
        /// A DateTimeOffset, unlike the DateTime dates of the other past-result models.
        /// </summary>
        public DateTimeOffset DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }

        // The fields of the draw text that the past-result agent shows: the balls by their place, the draw's number and its other values
        public string First => Ball1;
        /// <summary>
        /// Only Ball1 to Ball4 have place aliases; they have no setter.
        /// </summary>
        public string Second => Ball2;
        public string Third => Ball3;
        public string Fourth => Ball4;

        public string DrawNumber { get; set; }

        public string First8 { get; set; }

        public string Second8 { get; set; }

        public string Third8 { get; set; }

        public string Fourth8 { get; set; }

        public string CashBall8 { get; set; }
    }
}
