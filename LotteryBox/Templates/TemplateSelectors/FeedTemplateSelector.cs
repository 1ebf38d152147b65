/*
 * Declares a partial DataTemplateSelector with four private DataTemplate fields and a
 * parameterless constructor that assigns none of them.
 */
namespace LotteryBox.Templates.TemplateSelectors
{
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
