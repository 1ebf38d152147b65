/*
 * Declares a partial DataTemplateSelector with three private DataTemplate fields and a
 * parameterless constructor that sets none of them.
 */
namespace LotteryBox.Templates.TemplateSelectors
{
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
