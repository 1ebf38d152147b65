/*
 * Picks a list cell template per purchase item: Daily Derby items, Texas Two Step items and all
 * other items each get their own template. The constructor builds the three templates once, and
 * OnSelectTemplate hands back those same instances for every item.
 */
namespace LotteryBox.Templates.TemplateSelectors
{
    using Xamarin.Forms;
    
    public partial class GameColorTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _ActivePoolsTemplate;
        
        private DataTemplate _DailyDerbyTemplate;
        
        private DataTemplate _OtherGamesTemplate;
        
        private DataTemplate _TexasTwoStepTemplate;
        
        public GameColorTemplateSelector()
        {
            _DailyDerbyTemplate = new DataTemplate(typeof(DailyDerbyGameColorTemplate));
            _TexasTwoStepTemplate = new DataTemplate(typeof(TexasTwoGameColorTemplate));
            // Any item not matched below, including null or non-PurchaseItem values, gets this
            // template.
            _OtherGamesTemplate = new DataTemplate(typeof(PowerballGameColorTemplate));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The as-cast yields null for any other type, which the null checks then send to the
            // default template.
            var game = item as LotteryBox.Models.PurchaseItem;
            // The Daily Derby check runs first, so an item flagged as Daily Derby gets that
            // template whatever its GameName.
            if (game != null && game.IsDailyDerby)
                return _DailyDerbyTemplate;
            // The name comparison is exact and case-sensitive, so "texas two step" falls through
            // to the default template.
            if (game != null && game.GameName == "Texas Two Step")
                return _TexasTwoStepTemplate;
            return _OtherGamesTemplate;
        }
    }
}
