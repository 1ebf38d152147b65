namespace LotteryBox.Enums
{
    /// <summary>The user's preferences kept in the store</summary>
    public enum PreferenceKeys
    {
        /// <summary>
        /// The only key; its value is 0.
        /// </summary>
        IsShowJackpot
    }
}
