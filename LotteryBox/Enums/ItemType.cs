namespace LotteryBox.Enums
{
    /// <summary>The balls a pick page shows: the main balls or the mega balls</summary>
    public enum ItemType
    {
        /// <summary>
        /// Main is 0, the value held when none is set.
        /// </summary>
        Main,
        Mega
    }
}
