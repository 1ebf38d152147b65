namespace LotteryBox.Data.Models
{
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

    /// <summary>
    /// One row per game: its ball ranges, colours, rule text and flags. Columns marked [NotNull]
    /// must be filled before an insert.
    /// </summary>
    public class CustomGame
    {
        ///<summary>
        /// Id
        ///</summary>
        [PrimaryKey, AutoIncrement]
        public int Id { set; get; }
        ///<summary>
        /// GameName
        ///</summary>
        [NotNull]
        public string GameName { set; get; }
        ///<summary>
        /// Game type nameof(GameEnum)+1, default is 0 which is not set
        ///</summary>
        [NotNull]
        public int GameType { set; get; }
        ///<summary>
        ///defaults to 0, value stored from GetCustomGameTypeEnum
        ///</summary>
        [NotNull]
        public int CustomGameType { set; get; }
        ///<summary>
        ///min value for bet. If the bet in only for 1 digit, (MegaBallMin is 0) this is the value
        ///</summary>
        [NotNull]
        public int MainBallMin { set; get; }
        ///<summary>
        ///max value for bet. If the bet in only for 1 digit, (MegaBallMax is 0) this is that this value
        ///</summary>
        [NotNull]
        public int MainBallMax { set; get; }
        ///<summary>
        ///mega min value for bet. If the bet in only for 1 digit, this property is 0
        ///</summary>
        public int MegaBallMin { set; get; }
        ///<summary>
        ///mega max value for bet. If the bet in only for 1 digit, this property is 0
        ///</summary>
        public int MegaBallMax { set; get; }
        ///<summary>
        ///color of the game frequency
        ///</summary>
        [NotNull]
        public string Forground { set; get; }
        ///<summary>
        ///color of the game main numbers
        ///</summary>
        [NotNull]
        public string Background { set; get; }
        ///<summary>
        ///should this game be shown in jackpot, prior to next draw date
        ///</summary>
        [NotNull]
        public bool IsShowJackpot { set; get; }
        /// <summary>
        /// These optional-entry flags have no [NotNull] and default to false when not set.
        /// </summary>
        public bool HasMegaBall1 { set; get; }
        public bool HasMegaBall2 { set; get; }
        public bool HasBallNumber6 { set; get; }
        public bool HasPowerplay { set; get; }
        ///<summary>
        ///Hex value of the mega ball 1 color
        ///</summary>
        public string MegaBallColor { set; get; }
        ///<summary>
        ///Hex value of the mega ball  color
        ///</summary>
        public string MainBallColor { set; get; }
        ///<summary>
        ///Games rules, object should be a list of strings that will be delimited by <LineBreak>
        ///</summary>
        [NotNull]
        public string GameRuleText { set; get; }
        ///<summary>
        ///caption for the mega ball 1 entry
        ///</summary>
        public string MegaBallEntryCaption { set; get; }
        ///<summary>
        ///hex color for mega ball 1 entry
        ///</summary>
        public string MegaPlaceHolderColor { set; get; }
        ///<summary>
        ///total number of digit for the main ball
        ///</summary>
        public int TicketLength { set; get; }
        ///<summary>
        ///if game requires 2 ball sets of user drawn numbers, example powerball #1 and #2 then set this to true
        ///</summary>
        public int TotalBallCount { set; get; } //default to 0
        /// <summary>
        /// Plain bools can never be null, so these NOT NULL columns always hold; false is stored
        /// when unset.
        /// </summary>
        [NotNull] 
        public bool HasStatistics { set; get; } //default to false
        [NotNull]
        public bool HasBonusBall { set; get; } //default to false
        [NotNull]
        public bool IsFeatureWithinGame { set; get; } //default to false
        ///<summary>
        ///if true, we need to enable device alerts and draw notifications
        ///</summary>
        [NotNull]
        public bool NeedsNotifications { set; get; } = false;
        ///<summary>
        ///sort order for the game, defaults to creation date
        ///</summary>
        public int Sequence { set; get; } = 0;
        ///<summary>
        ///is this a daily derby (horse, harness, greyhounds, quarter) or a lottery game
        ///</summary>
        [NotNull]
        public bool IsDailyDerby { set; get; } = false;
        ///<summary>
        ///is this game exclusively used for bet scratchers
        ///</summary>
        [NotNull]
        public bool IsOtherGame { set; get; } = false;
        ///<summary>
        ///does this game only have quick pick ranges that have been created by the user ?
        ///</summary>
        [NotNull]
        public bool HasCustomQuickPickRange { set; get; } = false;
        ///<summary>
        ///default custom range key, if this game has custom quick picks and none of the rows in the 
        ///</summary>
        public string DefaultCustomRange { set; get; }
        /// <summary>
        /// Starts at -1, not 0, so a game that never set it can be told apart from one whose
        /// minimum is zero.
        /// </summary>
        public int MinBallMatch { set; get; } = -1;
        /// <summary>
        /// Number1 to Number6, TicketPrice, Max2 to Max7, CombinationType and IsTimed have
        /// same-named counterparts in CustomGameDTO. Renaming one side breaks any copy that matches
        /// by name.
        /// </summary>
        public int Number1 { set; get; }
        public int Number2 { set; get; }
        public int Number3 { set; get; }
        public int Number4 { set; get; }
        public int Number5 { set; get; }
        public int Number6 { set; get; }
        /// <summary>
        /// decimal, not double, so prices such as 2.00 add up without binary rounding.
        /// </summary>
        public decimal TicketPrice { set; get; }
        public int Max2 { set; get; }
        public int Max3 { set; get; }
        public int Max4 { set; get; }
        public int Max5 { set; get; }
        public int Max6 { set; get; }
        public int Max7 { set; get; }
        public int CombinationType { set; get; }
        public bool IsTimed { set; get; }

        ///<summary>
        ///how many main balls a line of the game has
        ///</summary>
        public int BallsPicked { set; get; }
        ///<summary>
        ///the game's theme (color) name
        ///</summary>
        public string Theme { set; get; }
        ///<summary>
        ///the purchase (lottery) the game is played as
        ///</summary>
        public int LotteryId { set; get; }
    }

    /// <summary>
    /// A game together with its purchase token and state. It has no SQLite attributes, so Id here
    /// is an ordinary property and is separate from CustomGameId.
    /// </summary>
    public class CustomGameDTO
    {
        public int Id { set; get; }
        public string PurchaseToken { set; get; }
        public string PurchaseState { set; get; }
        public string GameName { set; get; }
        public int GameType { set; get; }
        public bool IsCurrentGame { set; get; }
        public string Background { set; get; }
        public int CustomGameId { set; get; }
        public bool HasMinBallMatch { set; get; }
        public int Number1 { set; get; }
        public int Number2 { set; get; }
        public int Number3 { set; get; }
        public int Number4 { set; get; }
        public int Number5 { set; get; }
        public int Number6 { set; get; }
        public decimal TicketPrice { set; get; }
        public int Max2 { set; get; }
        public int Max3 { set; get; }
        public int Max4 { set; get; }
        public int Max5 { set; get; }
        public int Max6 { set; get; }
        public int Max7 { set; get; }
        public int CombinationType { set; get; }
        public bool IsTimed { set; get; }
        public bool HasBonusBall { set; get; }
        public string ThemeName { set; get; }
    }
}
