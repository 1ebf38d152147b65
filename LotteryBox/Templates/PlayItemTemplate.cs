/*
 * A ViewCell subclass whose constructor leaves the cell without content.
 */
using LotteryBox.Helpers;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PlayItemTemplate : ViewCell
    {
        public PlayItemTemplate()
        {
           
        }

       
    }
}
