namespace LotteryBox.Templates
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.SixPlusBonusResultsTemplate
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class SixPlusBonusResultsTemplate : ViewCell
    {
        public SixPlusBonusResultsTemplate()
        {
        }
    }
}
