/*
 * Declares a ViewCell whose empty constructor builds no content, so its View stays unset.
 */
namespace LotteryBox.Templates.Euro
{
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class EuroQuickPickItemTemplate : ViewCell
    {
        public EuroQuickPickItemTemplate()
        {
        }
    }
}
