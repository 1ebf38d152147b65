/*
 * Declares a ViewCell subclass whose constructor leaves all setup to the base.
 */
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CombinationViewCell : ViewCell
    {
        public CombinationViewCell()
        {
        }
    }
}
