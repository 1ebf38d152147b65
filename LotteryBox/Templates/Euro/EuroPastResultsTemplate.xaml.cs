/*
 * Declares a ViewCell whose constructor adds no content, so its View is never set.
 */
namespace LotteryBox.Templates.Euro
{
    using Xamarin.Forms;
    
    public class EuroPastResultsTemplate : ViewCell
    {
        public EuroPastResultsTemplate()
        {
        }
    }
}
