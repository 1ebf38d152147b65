using System;

namespace LotteryBox.Data
{
    /// <summary>
    /// Works out when a repeating notification comes next
    /// </summary>
    public static class Repeater
    {
        /// <summary>
        /// The first time from now on that falls on the repeat: every repeatInterval days, or weeks when repeatType is 1,
        /// or months when it is 2, counted from startDate at the start hour
        /// </summary>
        public static DateTime GetNextAvailableDate(DateTime startDate, int repeatInterval, int startHour, int startMinute, int endHour, int endMinute, int repeatType)
        {
            var next = startDate.Date.AddHours(startHour).AddMinutes(startMinute);
            var now = DateTime.Now;
            // A zero or negative interval would never move the date forward and the loop would not
            // end, so it counts as 1.
            var step = Math.Max(1, repeatInterval);
            var months = 0;
            while (next < now)
                next = repeatType == 2 ? startDate.Date.AddMonths(step * ++months).AddHours(startHour).AddMinutes(startMinute) : next.AddDays(repeatType == 1 ? 7 * step : step);
            return next;
        }
    }
}
