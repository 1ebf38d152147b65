/*
 * Declares a ViewCell whose constructor adds no content, so its View is never set.
 */
namespace LotteryBox.Templates.Euro
{
    using LotteryBox.Data;
    using Xamarin.Forms;
    
    public class EuroPoolDetailsItemTemplate : ViewCell
    {
        public EuroPoolDetailsItemTemplate()
        {
        }
    }
}
