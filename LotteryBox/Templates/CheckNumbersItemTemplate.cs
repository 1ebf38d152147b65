/*
 * Declares a ViewCell subclass whose constructor adds nothing beyond the base.
 */
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CheckNumbersItemTemplate : ViewCell
    {
        public CheckNumbersItemTemplate()
        {
        }
    }
}
