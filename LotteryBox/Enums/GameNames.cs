namespace LotteryBox.Enums
{
    /// <summary>
    /// The games' names on CloudKit's Game records, by game number (as GameType): the region, then the game, which
    /// is the record's wildcard
    /// </summary>
    public enum GameNames
    {
        /// <summary>
        /// The value is the game number, so the order fixes it: US_Powerball is 0 and CA_SuperLotto
        /// is 8.
        /// </summary>
        US_Powerball,
        US_MegaMillions,
        NC_Cash5,
        NY_Lotto,
        MO_Lotto,
        MO_ShowMeCash,
        US_LuckyForLife,
        EU_EuroJackpot,
        CA_SuperLotto
    }
}
