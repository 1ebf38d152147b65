using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class ShareGameResultListView : ListView
    {
        public ShareGameResultListView()
        {
        }

        /// <summary>The game whose stored results the list shows</summary>
        public string GameName { get; set; }

        /// <summary>The results as the share sheet gets them: the game, then one draw a line</summary>
        public string ShareText { get; private set; }

        /// <summary>Reads the game's stored draws (as the statistics number them), the latest first, and shows them</summary>
        public async Task FilterSortGroupRefresh()
        {
            // Only these two names have stored draws here; any other name, or none, gives an empty
            // list and a ShareText of just the name.
            var games = new Dictionary<string, int> { [Constants.cPowerballName] = 2, [Constants.cMegaMillionsName] = 3 };
            var draws = games.TryGetValue(GameName ?? "", out var game) ? (await App.Database.LoadData())[game] : new List<Purchase>();
            var results = draws.OrderByDescending(d => d.DrawDate)
                .Select(d => new ResultItem { DrawDate = d.DrawDate, WinningNumbers = d.Numbers, CashBall = d.PowerBall }).ToList();
            // One line per draw: its short date, the numbers, then the last ball, split by two
            // spaces.
            ShareText = GameName + Environment.NewLine + string.Join(Environment.NewLine, results.Select(r => $"{r.DrawDate:d}  {r.WinningNumbers}  {r.CashBall}"));
            // The draws are read after an await, so the rows are set on the main thread.
            Device.BeginInvokeOnMainThread(() => ItemsSource = results);
        }
    }
}
