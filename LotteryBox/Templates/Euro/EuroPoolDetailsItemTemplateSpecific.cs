/*
 * Declares a ViewCell whose empty constructor builds no content, so this list cell shows nothing.
 */
namespace LotteryBox.Templates.Euro
{
    using LotteryBox.Data;
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class EuroPoolDetailsItemTemplateSpecific : ViewCell
    {
        public EuroPoolDetailsItemTemplateSpecific()
        {
        }
    }
}
