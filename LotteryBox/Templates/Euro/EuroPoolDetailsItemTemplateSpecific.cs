namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroPoolDetailsItemTemplateSpecific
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
