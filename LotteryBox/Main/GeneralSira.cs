namespace LotteryBox.Main
{
    /// <summary>
    /// PickType_Day is 0, the same value as an int pick type that was never set.
    /// </summary>
    public static class GeneralSira
    {
        /// <summary>The pick type of a play made for the day's draw</summary>
        public const int PickType_Day = 0;
    }
}
