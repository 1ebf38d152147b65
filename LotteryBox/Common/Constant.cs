namespace LotteryBox.Common
{
    /// <summary>
    /// Keys of the form variables
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// Keys for FormVariableManager; a later Set with the same key overwrites the earlier
        /// value.
        /// </summary>
        public const string EntryBg = "EntryBg";
        public const string EntryTextColor = "EntryTextColor";
    }
}
