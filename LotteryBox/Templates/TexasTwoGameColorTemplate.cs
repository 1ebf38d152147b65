/*
 * A ViewCell subclass whose parameterless constructor sets no content on the cell.
 */
using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class TexasTwoGameColorTemplate : ViewCell
    {
        public TexasTwoGameColorTemplate()
        {
        }

      
    }
}
