/*
 * Wraps a single date, which is DateTime.MinValue until set.
 */
using System;

namespace LotteryBox.Models
{
    public class DateModel
    {
        DateTime _Date;

        public DateModel()
        {

        }

        //
        // Summary:
        //     Current DateTime 
        public DateTime Date { get => _Date; set => _Date = value; }
    }
}
