namespace LotteryBox.Templates.TemplateSelectors
{
    // Xamarin.Forms.DataTemplateSelector
    // LotteryBox.Templates.TemplateSelectors.FeedTemplateSelector
    using Xamarin.Forms;
    
    public partial class FeedTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _ActivePoolsTemplate;
        
        private DataTemplate _DailyDerbyTemplate;
        
        private DataTemplate _OtherGamesTemplate;
        
        private DataTemplate _TexasTwoStepTemplate;
        
        public FeedTemplateSelector()
        {
        }
    }
}
