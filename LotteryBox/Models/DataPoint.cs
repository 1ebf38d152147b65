using System;
using System.Runtime.CompilerServices;

using LotteryBox.Validation;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// DataPoint - Used with [ADD CUSTOM RANGE] - This information is contained in the sfpiechart.
    /// </summary>
    public class DataPoint : ValidatableBase
    {
        /// <summary>
        /// None of these setters raises a change notice, so values set after binding are not pushed
        /// to the chart.
        /// </summary>
        double _NumberInt;
        string _Number;
        int _Occurences;

        public DataPoint()
        {
        }

        //
        // Summary:
        //     Number to be displayed (I.E 2 - 'Double Barrelled')
        public double NumberInt { get => _NumberInt; set => _NumberInt = value; }
        //
        // Summary:
        //     Number to be displayed (I.E 2 - 'Double Barrelled')
        public string Number { get => _Number; set => _Number = value; }
        //
        // Summary:
        //     Selected number of occurences that will happen within a given draw
        public int Occurences { get => _Occurences; set => _Occurences = value; }
        /// <summary>
        /// Xamarin.Forms colors for the point's symbol and its frequency ball.
        /// </summary>
        public Color SymbolForeground { get; set; }
        public Color FrequencyBallColor { get; set; }

        // A point of the sum and product charts: the value of a draw's numbers, its date and color
        public double YValue { get; set; }
        public DateTime Date { get; set; }
        public Color Color { get; set; }
    }
}
