/*
 * A list cell that derives from NoHighlightViewCell rather than ViewCell directly; its constructor
 * adds nothing.
 */
using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PowerballGameColorTemplate : NoHighlightViewCell
    {
        public PowerballGameColorTemplate()
        {
        }

       
    }
}
