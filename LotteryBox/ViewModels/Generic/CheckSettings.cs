namespace LotteryBox.ViewModels.Generic
{
    /// <summary>The settings of the checks</summary>
    public static class Settings
    {
        /// <summary>Whether the international rule of Powerball and Mega Millions (the mega ball counted as a sixth ball) applies</summary>
        public static bool InternationalPowerballMegamillionsRule { get; set; }
    }
}
