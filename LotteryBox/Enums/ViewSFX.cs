namespace LotteryBox.Enums
{
    /// <summary>The sound effects of the pick pages</summary>
    public enum ViewSFX
    {
        /// <summary>
        /// Keys of AudioSettings.ManageSFX; a member with no entry there makes the indexer throw.
        /// </summary>
        Save,
        ClickMain,
        ClickMega
    }
}
