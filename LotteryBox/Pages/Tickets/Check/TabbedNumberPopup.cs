/*
 * A page titled with the draw's date in short date form that shows the draw's numbers on one line.
 */
using System.Linq;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Pages.Tickets.Check
{
    /// <summary>A draw's numbers, shown over the page to check them against</summary>
    public class TabbedNumberPopup : ContentPage
    {
        public TabbedNumberPopup(HistoryItem item)
        {
            BindingContext = item;
            Title = item.DrawDate.ToString("d");
            // Empty or null balls are left out: balls 1 to 5 with a mega ball of 6 and the rest
            // empty give "1 2 3 4 5 6".
            Content = new Label
            {
                Text = string.Join(" ", new[] { item.BallNumber1, item.BallNumber2, item.BallNumber3, item.BallNumber4, item.BallNumber5, item.BallNumber6, item.MegaBallNumber, item.MegaBallNumber2, item.BonusBall }
                    .Where(n => !string.IsNullOrEmpty(n)))
            };
        }
    }
}
