namespace LotteryBox.Rules
{
    /// <summary>
    /// The state of the app's data rules
    /// </summary>
    public static class DataRulesHelper
    {
        /// <summary>The user went on from the ready-to-purchase page to the purchase</summary>
        public static bool IapSuccessAccess { get; set; }
    }
}
