using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class Purchase
    {
        public Purchase()
        {

        }

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string PurchaseId { get; set; }
        public string PurchaseToken { get; set; }
        [NotNull]
        public string PurchaseState { get; set; }
        [NotNull]
        public string GameName { get; set; }
        [NotNull]
        public int GameType { get; set; }
        [NotNull]
        public bool IsCurrentGame { get; set; }
        [NotNull]
        public bool IsDefaultGame { get; set; }
        [NotNull]
        public bool NeedsNotification { get; set; }
        [NotNull]
        public bool IsFeatureWithinGame { get; set; }
        [NotNull]
        public bool IsActive { get; set; }
        public int CustomGameType { get; set; }
        public string ThemeName { get; set; }
        public DateTime DrawingDateTime { get; set; }

        // The names a restored purchase gives the same columns
        [Ignore]
        public string Name { get => PurchaseId; set => PurchaseId = value; }
        [Ignore]
        public string Token { get => PurchaseToken; set => PurchaseToken = value; }
        [Ignore]
        public int GameId { get => GameType; set => GameType = value; }
        public string Timestamp { get; set; }
        public string PlatformType { get; set; }

    }

}
