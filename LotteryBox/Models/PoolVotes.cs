/*
 * Holds a pool's checked draws, summarises how many of them won as text, and fills chart bars with
 * each draw's prize in date order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Utilities;
using LotteryBox.ViewModels;
using Syncfusion.SfChart.XForms;

namespace LotteryBox.Models
{
    /// <summary>The draws checked for a pool's numbers and those that won</summary>
    public class PoolVotes
    {
        readonly List<PoolHistory> draws;

        public PoolVotes(List<PoolHistory> draws)
        {
            this.draws = draws;
            var won = draws.Count(d => d.AmountWon != null);
            // A draw counts as won when AmountWon is not null; the percentage uses integer
            // division, so 3 of 8 gives 37, and no draws gives 0 instead of dividing by zero.
            participationPercentageAmount = $"{won} of {draws.Count} draws won ({(draws.Count == 0 ? 0 : won * 100 / draws.Count)}%)";
        }

        public string participationPercentageAmount { get; }

        /// <summary>One bar a draw: its prize</summary>
        public void BuildVoteChart(ref SfChart chart, ref ObservableCollection<BarModel> bars, OverviewPageVM viewModel)
        {
            bars.Clear();
            // Each prize text loses its leading and trailing "$" and its commas before conversion,
            // so "$1,250" becomes "1250".
            foreach (var draw in draws.OrderBy(d => d.DrawDate))
                bars.Add(new BarModel { Name = draw.DrawDate.ToString("d"), Value = (draw.AmountWon?.Trim('$').Replace(",", "")).ToInt() });
            // An empty draw list hides the chart.
            chart.IsVisible = bars.Count > 0;
        }
    }
}
