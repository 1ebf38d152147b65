namespace LotteryBox.Helpers.Localization
{
    /// <summary>
    /// Texts of the exclusive code page
    /// </summary>
    public static class StringLiterals
    {
        /// <summary>
        /// Fixed English texts, not taken from the localized resources.
        /// </summary>
        public const string exCodeDoCopyAndReward = "Today's exclusive code is yours: it has been copied, share it to get your reward!";
        public const string exCodeDoCopyAndRewardAlreadySharedBefore = "You have already shared today's exclusive code.";
    }
}
