namespace LotteryBox.Templates.TemplateSelectors
{
    // Xamarin.Forms.DataTemplateSelector
    // LotteryBox.Templates.TemplateSelectors.GameColorTemplateSelector
    using Xamarin.Forms;
    
    public partial class GameColorTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _ActivePoolsTemplate;
        
        private DataTemplate _DailyDerbyTemplate;
        
        private DataTemplate _OtherGamesTemplate;
        
        private DataTemplate _TexasTwoStepTemplate;
        
        public GameColorTemplateSelector()
        {
        }
    }
}
