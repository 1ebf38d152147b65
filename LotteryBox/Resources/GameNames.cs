namespace LotteryBox.Resources
{
    /// <summary>The numbers of the games that are not in GameType</summary>
    public static class GameID
    {
        /// <summary>
        /// Pairs with GameName.DAILYDERBYNAME.
        /// </summary>
        public const int CADAILYDERBY = 100;
    }

    public static class GameName
    {
        /// <summary>
        /// The display name for GameID.CADAILYDERBY.
        /// </summary>
        public const string DAILYDERBYNAME = "Daily Derby";
    }
}
