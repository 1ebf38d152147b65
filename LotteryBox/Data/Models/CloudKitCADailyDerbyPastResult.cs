using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitCADailyDerbyPastResult
    {
        /// <summary>
        /// The key is not generated on insert; callers set Id.
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        public string Horse1 { get; set; }

        public string Horse2 { get; set; }

        public string Horse3 { get; set; }

        public string RaceTime { get; set; }

        /// <summary>
        /// A DateTimeOffset, unlike the DateTime dates of the other past-result models.
        /// </summary>
        public DateTimeOffset DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }

        // The fields of the draw text that the past-result agent shows: the balls by their place, the draw's number and its other values
        public string First => Horse1;
        /// <summary>
        /// These aliases have no setter and always follow Horse1 to Horse3.
        /// </summary>
        public string Second => Horse2;
        public string Third => Horse3;

        public string DrawNumber { get; set; }

        public string PowerUp { get; set; }

        public string First8 { get; set; }

        public string Second8 { get; set; }

        public string Third8 { get; set; }

        public string PowerUp8 { get; set; }

        public string Bonus { get; set; }

        public string Bonus8 { get; set; }

        public string BonusMultiplier { get; set; }
    }
}
