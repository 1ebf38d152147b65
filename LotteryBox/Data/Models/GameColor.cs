namespace LotteryBox.Data.Models
{
    using SQLite;
    using static LotteryBox.Helpers.ConstantsHelper;

    /// <summary>
    /// The colours of one game under one theme name. Nothing here makes GameType with ThemeName
    /// unique, so a game and theme may have several rows.
    /// </summary>
    public class GameColor
    {
        ///<summary>
        ///Id
        ///</summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        ///<summary>
        ///using GameEnum, if type is 0 then use the customtype
        ///</summary>
        [NotNull]
        public int GameType { get; set; }
        ///<summary>
        ///type is customGameType. if 0 then use then use the type id
        ///</summary>
        public int CustomGameType { get; set; }
        ///<summary>
        ///main ball color
        ///</summary>
        [NotNull]
        public string MainBallColor { get; set; }
        ///<summary>
        ///powerplay color for ball 1
        ///</summary>
        public string PowerballBallColor { get; set; }
        ///<summary>
        ///game name
        ///</summary>
        [NotNull]
        public string GameName { get; set; }
        ///<summary>
        ///Theme name for game colors
        ///</summary>
        [NotNull]
        public string ThemeName { get; set; }
    }
}
