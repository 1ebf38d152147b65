namespace LotteryBox.iOS.Helpers
{
    /// <summary>Set while a tap on a list is being handled, so that repeated taps are ignored</summary>
    public static class CalendarEventCaller
    {
        public static bool IsWorking { get; set; }
    }
}
