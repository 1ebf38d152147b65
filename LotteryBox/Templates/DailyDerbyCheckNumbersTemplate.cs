/*
 * Declares a ViewCell subclass with a constructor that adds nothing.
 */
using LotteryBox.Controls;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class DailyDerbyCheckNumbersTemplate : ViewCell
    {
        public DailyDerbyCheckNumbersTemplate()
        { 
        }
    }
}
