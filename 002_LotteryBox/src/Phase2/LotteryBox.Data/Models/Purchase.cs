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

        /// <summary>The name the purchase is made under: the game's name</summary>
        [Ignore]
        public string Name { get => GameName; set => GameName = value; }

        public double Price { get; set; }

        /// <summary>The game's number: its game type</summary>
        [Ignore]
        public int GameNo => GameType;

        /// <summary>The date and time a game's page was opened at, to find the game again</summary>
        [Ignore]
        public DateTime Date { get; set; }

        [Ignore]
        public TimeSpan Time { get; set; }

        [Ignore]
        public bool IsActivated { get => IsActive; set => IsActive = value; }
    }

}
