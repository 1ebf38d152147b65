using System;

namespace LotteryBox.Models
{
    /// <summary>A history line of numbers the user selected, grouped by the date they were selected</summary>
    public class SelectNumbersHistoryItem : HistoryItem
    {
        public DateTime Date { get; set; }

        public bool isLastItemOfTheDate { get; set; }
    }

    /// <summary>A history line of winning numbers, grouped by game and month of the draw</summary>
    public class WinningHistoryLineItem : HistoryItem
    {
        /// <summary>
        /// Computed from DrawDate on each read and never stored, so a draw in March always gives 3.
        /// </summary>
        public int MonthOfDraw => DrawDate.Month;

        public bool isLastItemOfTheGame { get; set; }
    }

    /// <summary>A bar of a history chart</summary>
    public class BarModel
    {
        public string Name { get; set; }

        public double Value { get; set; }
    }
}
