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

        // How much history the purchase keeps of its game, by what the history keeps
        public int BothNumbersLinesHistoryLimit { get; set; }
        public int NumbersOnlyHistoryLimit { get; set; }
        public int WinLossHistoryLimit { get; set; }
        public bool? IsKeepBothNumbersLinesHistoryActive { get; set; }
        public bool? IsKeepNumbersOnlyHistoryActive { get; set; }
        public bool? IsKeepWinLossHistoryActive { get; set; }

        // A past draw of the game, as the statistics read it (not stored)
        [Ignore] public string Numbers { get; set; }
        [Ignore] public string PowerBall { get; set; }
        [Ignore] public DateTime DrawDate { get; set; }
        [Ignore] public int TicketNo { get; set; }
        [Ignore] public Xamarin.Forms.Color Color { get; set; }
        [Ignore] public string Jackpot { get; set; }
        [Ignore] public string JackpotNumber { get; set; }
        [Ignore] public string Multiplier { get; set; }
        [Ignore] public string Provider { get; set; }

    }

}
