namespace LotteryBox.ViewModels
{
    /// <summary>The themes a custom game can have (see Palettes for their colors)</summary>
    public enum Theme
    {
        /// <summary>
        /// These names become picker text through ToString, so renaming a member changes what users
        /// see.
        /// </summary>
        Gold,
        Red,
        Ocean,
        Violet,
        LightBlue,
        DarkBlue,
        Royal,
        Green,
        Protea,
        Pink,
        Cherry
    }
}
