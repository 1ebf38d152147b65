namespace LotteryBox.Enums
{
    /// <summary>
    /// What a purchase is offered for: the Gold product, or from the settings
    /// </summary>
    public enum IAPProductType
    {
        /// <summary>
        /// Gold is 0, the value held when none is chosen.
        /// </summary>
        Gold,
        Settings
    }
}
