namespace LotteryBox.Helpers
{
    /// <summary>How long a toast stays on screen.</summary>
    public enum ToastLength
    {
        /// <summary>
        /// Short is the first member, so it is the default value.
        /// </summary>
        Short,
        Long
    }
}
