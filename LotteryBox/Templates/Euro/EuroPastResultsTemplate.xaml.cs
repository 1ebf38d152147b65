namespace LotteryBox.Templates.Euro
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.Euro.EuroPastResultsTemplate
    using Xamarin.Forms;
    
    public class EuroPastResultsTemplate : ViewCell
    {
        public EuroPastResultsTemplate()
        {
        }
    }
}
