/*
 * Gives the local current date, with its time part set to midnight.
 */
namespace LotteryBox.Helpers
{
    public static class DateHelper
    {
        public static System.DateTime Today() => System.DateTime.Today;
    }
}
