namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroQuickPickItemTemplate
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class EuroQuickPickItemTemplate : ViewCell
    {
        public EuroQuickPickItemTemplate()
        {
        }
    }
}
