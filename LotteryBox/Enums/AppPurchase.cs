namespace LotteryBox.Enums
{
    /// <summary>The app's in-app products, by their purchase names</summary>
    public enum AppPurchase
    {
        /// <summary>
        /// The member's name is the purchase name, so renaming it changes the product asked for.
        /// </summary>
        Lottery_Box_Combination_Pack
    }
}
