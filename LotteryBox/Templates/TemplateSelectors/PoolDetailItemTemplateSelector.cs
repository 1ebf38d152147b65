namespace LotteryBox.Templates.TemplateSelectors
{
    // Xamarin.Forms.DataTemplateSelector
    // LotteryBox.Templates.TemplateSelectors.PoolDetailItemTemplateSelector
    using Xamarin.Forms;
    
    public partial class PoolDetailItemTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _EuroJackpotTemplate;
        
        private DataTemplate _DailyDerbyTemplate;
        
        private DataTemplate _OtherGamesTemplate;
        
        public PoolDetailItemTemplateSelector()
        {
        }
    }
}
