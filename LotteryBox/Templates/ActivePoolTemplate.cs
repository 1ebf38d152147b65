/*
 * Declares a list cell deriving from NoHighlightViewCell; its constructor adds nothing beyond the
 * base.
 */
using LotteryBox.Controls;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class ActivePoolTemplate : NoHighlightViewCell
    {
        public ActivePoolTemplate()
        {
        }
    }
}
