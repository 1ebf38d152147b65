namespace LotteryBox.Data.Models
{
    using System;
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;
    using Xamarin.Forms;
    using LotteryBox.Helpers;

    /// <summary>
    /// Each instance maps to one row of a sqlite-net table, and the balls are kept as text, not
    /// numbers.
    /// </summary>
    public class LotteryItem
    {
        /// <summary>
        /// sqlite-net fills Id on insert because of AutoIncrement, so a new item should be inserted
        /// with Id left at 0 rather than a chosen value.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        ///<summary>
        ///mail ball number 1
        ///</summary>
        [NotNull]
        public string Ball1 { set; get; }
        ///<summary>
        ///main ball number 2
        ///</summary>
        [NotNull]
        public string Ball2 { set; get; }
        ///<summary>
        ///main ball number 3
        ///</summary>
        [NotNull]
        public string Ball3 { set; get; }
        ///<summary>
        ///main ball number 4
        ///</summary>
        [NotNull]
        public string Ball4 { set; get; }
        ///<summary>
        ///main ball number 5
        ///</summary>
        [NotNull]
        public string Ball5 { set; get; }
        ///<summary>
        ///main ball number 6
        ///</summary>
        [NotNull]
        public string Ball6 { set; get; }
        ///<summary>
        ///mega ball number
        ///</summary>
        [NotNull]
        public string MegaBall1 { set; get; }
        ///<summary>
        ///mega ball number
        ///</summary>
        [NotNull]
        public string MegaBall2 { set; get; }
        ///<summary>
        ///ticket type. 1 = play, 2 = scratcher
        ///</summary>
        [NotNull]
        public int TicketType { set; get; }
        ///<summary>
        ///this tickets belongs to a lottery group, which is a global dictionary
        ///</summary>
        [NotNull]
        public bool IsInBetBucket { set; get; }
        ///<summary>
        ///date saved
        ///</summary>
        [NotNull]
        public DateTime TicketDate { set; get; }
        ///<summary>
        ///the type of game rule: 1, 2, 3
        ///</summary>
        [NotNull]
        public int GameRuleType { set; get; }
        ///<summary>
        ///type of game ie: powerball, megamillions etc
        ///</summary>
        [NotNull]
        public int GameType { set; get; }
        /// <summary>
        /// These four columns carry no NotNull, unlike the ball columns, so rows may hold null here
        /// and anything reading them must allow for that.
        /// </summary>
        public string RaceTime { set; get; }
        public string Horse1Name { set; get; }
        public string Horse2Name { set; get; }
        public string Horse3Name { set; get; }
        ///<summary>
        ///created when user saves the ticket, will be ignored upon reporting it was not enough to make this a foreign key for performance reasons
        ///</summary>
        public string GameName { set; get; }
    }
}
