/*
 * Adds an NSDate-to-DateTime extension built on the binding's explicit cast.
 */
using System;
using Foundation;

namespace LotteryBox.iOS.Extensions{
    public static partial class DateTimeExtensions{
        /// <summary>
        /// Evaluated once, when the class is first initialized.
        /// </summary>
        private static readonly DateTime _nsRef = (new NSDate()).ToDateTime();

        public static DateTime ToDateTime(this NSDate date) => (DateTime)date;
    }
}
