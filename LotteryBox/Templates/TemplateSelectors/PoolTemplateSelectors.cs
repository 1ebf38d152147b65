/*
 * Picks the row templates of the feed and of a pool's details by the item's type and game. Each
 * template is built on first use and kept in the selector's field, so later rows reuse it.
 */
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates.TemplateSelectors
{
    public partial class FeedTemplateSelector
    {
        /// <summary>The feed's rows: active pools, then each game by its kind</summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ActivePoolInfo)
                return _ActivePoolsTemplate ?? (_ActivePoolsTemplate = new DataTemplate(typeof(ActivePoolTemplate)));
            // Items that are not a PurchaseItem give a null game, so both game checks fail and
            // they fall through to the default template.
            var game = item as PurchaseItem;
            if (game?.IsDailyDerby == true)
                return _DailyDerbyTemplate ?? (_DailyDerbyTemplate = new DataTemplate(typeof(DailyDerbyGameTemplate)));
            // Matched by exact game name, so a name spelled any other way gets the Powerball
            // template.
            if (game?.GameName == "Texas Two Step")
                return _TexasTwoStepTemplate ?? (_TexasTwoStepTemplate = new DataTemplate(typeof(TexasTwoStepGameTemplate)));
            return _OtherGamesTemplate ?? (_OtherGamesTemplate = new DataTemplate(typeof(PowerballGameTemplate)));
        }
    }

    public partial class PoolDetailItemTemplateSelector
    {
        /// <summary>A pool's row by its game: Euro Jackpot, Daily Derby, or another game</summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var pool = item as PoolItemDetail;
            if (pool?.Type == Data.Enums.GameType.EuroJackpot)
                return _EuroJackpotTemplate ?? (_EuroJackpotTemplate = new DataTemplate(typeof(Euro.EuroPoolDetailsItemTemplate)));
            // Daily Derby pools are matched by name here, not by game type.
            if (pool?.GameName == "Daily Derby")
                return _DailyDerbyTemplate ?? (_DailyDerbyTemplate = new DataTemplate(typeof(DailyDerbyPoolDetailTemplate)));
            return _OtherGamesTemplate ?? (_OtherGamesTemplate = new DataTemplate(typeof(PoolDetailsItemTemplate)));
        }
    }
}
