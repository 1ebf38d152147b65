using System;

using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitCAFantasy5PastResult
    {
        [PrimaryKey]
        public Guid Id { get; set; }

        public string Ball1 { get; set; }

        public string Ball2 { get; set; }

        public string Ball3 { get; set; }

        public string Ball4 { get; set; }

        public string Ball5 { get; set; }

        public DateTime DrawDate { get; set; }

        public DateTime InsertDate { get; set; }

        public int GameType { get; set; }

        public string GameName { get; set; }
    }
}
