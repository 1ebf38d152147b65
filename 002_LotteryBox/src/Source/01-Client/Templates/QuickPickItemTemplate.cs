namespace LotteryBox.Templates
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.QuickPickItemTemplate
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class QuickPickItemTemplate : ViewCell
    {
        public QuickPickItemTemplate()
        {
        }
    }
}
