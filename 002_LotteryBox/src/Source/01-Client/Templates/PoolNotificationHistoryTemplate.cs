namespace LotteryBox.Templates
{
    // Xamarin.Forms.ViewCell
    // LotteryBox.Templates.PoolNotificationHistoryTemplate
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class PoolNotificationHistoryTemplate : ViewCell
    {
        public PoolNotificationHistoryTemplate()
        {
        }
    }
}
