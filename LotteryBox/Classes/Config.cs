namespace LotteryBox.Classes
{
    /// <summary>What the user has bought: nothing until a purchase is made (the billing stand-in sells nothing)</summary>
    public static class Config
    {
        /// <summary>
        /// Plain static flags: false at start and not saved anywhere by this class.
        /// </summary>
        public static bool AdsRemoved { get; set; }
        public static bool SpecialEditionPurchased { get; set; }
        public static bool AllLicensesPurchased { get; set; }
    }
}
