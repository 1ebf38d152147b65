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


        public string Name { get; set; }
        public int? NumCombo { get; set; }
        public string PoolName { get; set; } = "";
        public int PoolId { get; set; }
        public string Timestamp { get; set; }
        public bool IsTherePurchased { get; set; }
        public bool IsOptionalColorPurchased { get; set; }
        public bool IsOptionalColorRedeemed { get; set; }
        public bool IsSequentialOptionPurchased { get; set; }
        public bool IsSequencialOptionRedeemed { get; set; }
        public bool DisabledSoundAds { get; set; }
        /// <summary>The game's colors, kept in the GameColor table for the current theme (see PlatformStore.Colors)</summary>
        [Ignore]
        public string MainBallOption { get; set; }
        [Ignore]
        public string SequentialOption { get; set; }
        [Ignore]
        public string DefaultMainBallOption { get; set; }
        [Ignore]
        public string DefaultSequentialOption { get; set; }
        [Ignore]
        public int IsWhiteOption { get; set; }
        [Ignore]
        public int DefaultIsWhiteOption { get; set; }
    }

}
