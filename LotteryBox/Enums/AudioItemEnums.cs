namespace LotteryBox.Enums
{
    /// <summary>The sounds of the custom collection pages, by their files (see GetPath)</summary>
    public enum AudioItemEnums
    {
        /// <summary>
        /// Values 3 and 4 are skipped; each value is fixed on its own, not by its position.
        /// </summary>
        Sound1 = 1,
        Sound2 = 2,
        Sound5 = 5,
        Sound6 = 6
    }
}
