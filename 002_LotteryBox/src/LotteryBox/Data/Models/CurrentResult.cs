using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CurrentResult
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string CloudKitRecordId { get; set; }

        public int GameId { get; set; }

        public DateTime DrawDate { get; set; }

        public string DrawnNumbers { get; set; }

        public string PlacePickNumbers { get; set; }

        public string PowerPlay { get; set; }

        public string Number6 { get; set; }

        public string Number7 { get; set; }

        public string WinningLocations { get; set; }

        public string Jackpot { get; set; }

        public int Matched { get; set; }
    }
}
