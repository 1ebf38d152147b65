/*
 * Declares a ViewCell whose constructor adds no content, so its View is never set.
 */
namespace LotteryBox.Templates
{
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class SixPlusBonusResultsTemplate : ViewCell
    {
        public SixPlusBonusResultsTemplate()
        {
        }
    }
}
