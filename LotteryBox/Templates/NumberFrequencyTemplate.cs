/*
 * A ViewCell subclass whose constructor adds no content to the cell.
 */
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class NumberFrequencyTemplate : ViewCell
    {
        public NumberFrequencyTemplate()
        {
        }
    }
}
