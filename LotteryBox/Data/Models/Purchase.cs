using System;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class Purchase
    {
        public Purchase()
        {

        }

        /// <summary>
        /// 0 until inserted; SaveGameColorsAsync writes the purchase back only when this is not 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// Inserting with null here fails the constraint, which is why LoadData fills these string
        /// columns with "".
        /// </summary>
        [NotNull]
        public string PurchaseId { get; set; }
        /// <summary>
        /// Any non-null token counts toward LotteryHelper.DrawCounter in UpdateTokenCount, whatever
        /// PurchaseState holds.
        /// </summary>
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

        /// <summary>The name of what was bought (the feature or play kind)</summary>
        public string Name { get; set; }

        public double Price { get; set; }

        /// <summary>The game's number: its game type</summary>
        [Ignore]
        public int GameNo => GameType;

        /// <summary>The date and time a game's page was opened at, to find the game again</summary>
        [Ignore]
        public DateTime Date { get; set; }

        [Ignore]
        public TimeSpan Time { get; set; }

        /// <summary>
        /// Another name for IsActive, ignored so the value is stored only once, in the IsActive
        /// column.
        /// </summary>
        [Ignore]
        public bool IsActivated { get => IsActive; set => IsActive = value; }

        public int? NumCombo { get; set; }
        /// <summary>
        /// Starts as "" so a new purchase stores empty text rather than null.
        /// </summary>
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
        // How much history the purchase keeps of its game, by what the history keeps
        public int BothNumbersLinesHistoryLimit { get; set; }
        public int NumbersOnlyHistoryLimit { get; set; }
        public int WinLossHistoryLimit { get; set; }
        /// <summary>
        /// Null means the setting was never made, which is not the same as false.
        /// </summary>
        public bool? IsKeepBothNumbersLinesHistoryActive { get; set; }
        public bool? IsKeepNumbersOnlyHistoryActive { get; set; }
        public bool? IsKeepWinLossHistoryActive { get; set; }

        // A past draw of the game, as the statistics read it (not stored)
        [Ignore] public string Numbers { get; set; }
        [Ignore] public string PowerBall { get; set; }
        /// <summary>
        /// Kept only in memory and not the stored DrawingDateTime; LoadData sets it, and a draw
        /// without a date gets DateTime.MinValue.
        /// </summary>
        [Ignore] public DateTime DrawDate { get; set; }
        [Ignore] public int TicketNo { get; set; }
        [Ignore] public Xamarin.Forms.Color Color { get; set; }
        [Ignore] public string Jackpot { get; set; }
        [Ignore] public string JackpotNumber { get; set; }
        [Ignore] public string Multiplier { get; set; }
        [Ignore] public string Provider { get; set; }
        // The names a restored purchase gives the same columns
        [Ignore]
        public string Token { get => PurchaseToken; set => PurchaseToken = value; }
        /// <summary>
        /// Reads and writes GameType, so setting GameId also changes GameNo and the stored game
        /// type.
        /// </summary>
        [Ignore]
        public int GameId { get => GameType; set => GameType = value; }
        /// <summary>
        /// Stored, unlike the ignored aliases around it.
        /// </summary>
        public string PlatformType { get; set; }

        // The game's rule as the simulated draw's renderer reads it (set from the game's GameRule, not stored)
        [Ignore] public string ck_game_name { get => GameName; set => GameName = value; }
        /// <summary>
        /// Held apart from NumberBallLimit; setting one never changes the other.
        /// </summary>
        [Ignore] public int ck_number_ball_limit { get; set; }
        [Ignore] public int ck_minimum_numbers_required { get; set; }
        [Ignore] public int NumberBallLimit { get; set; }
        [Ignore] public int TotalPowerLimit { get; set; }
        [Ignore] public string PowerBallName { get; set; }

    }

}
