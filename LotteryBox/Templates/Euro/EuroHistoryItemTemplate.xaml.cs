namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroHistoryItemTemplate
    using Xamarin.Forms;
    
    public class EuroHistoryItemTemplate : ViewCell
    {
        public EuroHistoryItemTemplate()
        {
        }
    }
}
