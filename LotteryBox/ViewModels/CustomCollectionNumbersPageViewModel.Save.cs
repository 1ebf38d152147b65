/*
 * Saves the custom collection through a repository on the app's SQLite connection and rebuilds the
 * shown combinations from what it holds.
 */
using System.Threading.Tasks;
using LotteryBox.Data.Repositories;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public partial class CustomCollectionNumbersPageViewModel
    {
        /// <summary>Keeps the collection's combinations, and shows them again</summary>
        void UpdateItem()
        {
            new AppDataRepository(App.CurrentSqliteConnection).SaveCustomCollectionItem(_CustomCollectionItem);
            // The new CombinationItem keeps the old one's game info and match balls and takes each
            // saved combination's balls as a number sequence.
            CombinationItem = new CombinationItem(CombinationItem.GameInfo, CombinationItem.MatchBalls,
                _CustomCollectionItem.Combinations.ConvertAll(c => (System.Collections.Generic.IEnumerable<LotteryBox.Data.Models.Number>)c.Balls));
            // Must follow the rebuild, since the balls shown are read from the new item.
            BallsBag = CombinationItem.SubCombinationBalls;
        }

        /// <summary>The page that shows a tapped combination</summary>
        Task<Page> GetPage(CombinationItem combinationItem) =>
            Task.FromResult<Page>(new ContentPage { Title = _CustomCollectionItem.Name, Content = new Label { Text = combinationItem.BallNumber } });
    }
}
