namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroPoolDetailsItemTemplate
    using LotteryBox.Data;
    using Xamarin.Forms;
    
    public class EuroPoolDetailsItemTemplate : ViewCell
    {
        public EuroPoolDetailsItemTemplate()
        {
        }
    }
}
