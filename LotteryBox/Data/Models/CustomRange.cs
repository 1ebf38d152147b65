namespace LotteryBox.Data.Models
{
    using System;
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

    /// <summary>
    /// One quick-pick range of a game, found by GameType. CreatedDate is [NotNull], yet a DateTime
    /// that is never set is stored as DateTime.MinValue, not as null.
    /// </summary>
    public class CustomRange
    {
        ///<summary>
        ///Id
        ///</summary>
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        ///<summary>
        ///helps to determine min value for quickpick
        ///</summary>
        [NotNull]
        public int MinValue { set; get; }
        ///<summary>
        ///helps max min value for quickpick
        ///</summary>
        [NotNull]
        public int MaxValue { set; get; }
        ///<summary>
        ///should this item be displayed in text box and hidden in the menu
        ///</summary>
        [NotNull]
        public bool IsDefault { set; get; }
        ///<summary>
        ///value stored from GetCustomGameTypeEnum
        ///</summary>
        [NotNull]
        public int RuleType { set; get; } = 0;
        ///<summary>
        /// Game type nameof(GameEnum)+1, default is 0 which is not set
        ///</summary>
        [NotNull]
        public int GameType { set; get; } = 0;
        ///<summary>
        /// tracking date created
        ///</summary>
        [NotNull]
        public DateTime CreatedDate { set; get; }
        ///<summary>
        /// name of the menu item - name it as game name
        ///</summary>
        public string GameName { set; get; }
    }
}
