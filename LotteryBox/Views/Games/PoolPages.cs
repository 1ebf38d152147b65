/*
 * Builds result and draw pages in code, with no XAML. PoolResultPage shows a pool's numbers and
 * the winning numbers, and counts how many of the winning numbers are among the pool's numbers;
 * its subclasses only pass their arguments on. WheelFortunePage shows PoolController.Draw's
 * numbers on each Spin. NumberPickerPage picks a random combination, writes it on the given button
 * and shows it.
 */
using System.Linq;
using LotteryBox.Controls;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Models.History;
using LotteryBox.ViewModels.Games;
using Xamarin.Forms;

namespace LotteryBox.Views.Games
{
    /// <summary>
    /// The result of a pool's draw: the pool's numbers, the numbers drawn and how many of the pool's numbers were drawn
    /// </summary>
    public class PoolResultPage : ContentPage
    {
        public PoolResultPage(PseudoDraw pseudoDraw, PoolItemDetail pool, bool isPoolDraw)
        {
            // A null Numbers becomes a single empty entry, so no winner can match it; Trim lets "3
            // - 7" compare like "3-7".
            var numbers = (pseudoDraw.Numbers ?? string.Empty).Split('-').Select(n => n.Trim()).ToList();
            // Each winner's text removes the first equal entry from the pool's list and counts
            // when one was found, so a repeated winner matches only as often as the pool holds
            // that number: pool "3-7-7" with winners 7, 7, 9 gives 2. The comparison is between
            // strings, so "07" does not match 7.
            var matches = pseudoDraw.Winners.Select(w => w.ToString()).Count(numbers.Remove);
            Title = pool.GameName + " Result";
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = pool.Name },
                    new Label { Text = "Your numbers: " + pseudoDraw.Numbers },
                    new Label { Text = "Winning numbers: " + pseudoDraw.WinningNumbers },
                    new Label { Text = "Matches: " + matches },
                    new Button { Text = "Close", Command = new Command(async () => await Navigation.PopModalAsync()) }
                }
            };
        }
    }

    /// <summary>
    /// Each of these subclasses only passes its arguments to PoolResultPage; they differ from it
    /// and from each other by type alone.
    /// </summary>
    public class Pick2ResultPage : PoolResultPage { public Pick2ResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool3ResultPage : PoolResultPage { public Pool3ResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool4ResultPage : PoolResultPage { public Pool4ResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool5DResultPage : PoolResultPage { public Pool5DResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6ResultPage : PoolResultPage { public Pool6ResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6UResultPage : PoolResultPage { public Pool6UResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6LResultPage : PoolResultPage { public Pool6LResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6JResultPage : PoolResultPage { public Pool6JResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6MResultPage : PoolResultPage { public Pool6MResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool6KResultPage : PoolResultPage { public Pool6KResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
    public class Pool2LResultPage : PoolResultPage { public Pool2LResultPage(PseudoDraw draw, PoolItemDetail pool, bool isPoolDraw) : base(draw, pool, isPoolDraw) { } }
}

namespace LotteryBox.Views
{
    /// <summary>
    /// The simulated draw of a game: the wheel is spun and shows the numbers it stops on
    /// </summary>
    public class WheelFortunePage : ContentPage
    {
        public WheelFortunePage(string drawType, string gameName)
        {
            // The label is made before the layout so that the Spin command's closure can replace
            // its text.
            var result = new Label();
            Title = gameName;
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = drawType + " draw: " + gameName },
                    new Button { Text = "Spin", Command = new Command(() => result.Text = "Winning numbers: " + string.Join("-", PoolController.Draw(gameName))) },
                    result,
                    new Button { Text = "Close", Command = new Command(async () => await Navigation.PopModalAsync()) }
                }
            };
        }
    }

    /// <summary>
    /// Fills a combination button: picked at random, the pool's count of numbers from the game's numbers, and one of its extra balls
    /// </summary>
    public class NumberPickerPage : ContentPage
    {
        /// <summary>The page a tapped notification opens for the game it names</summary>
        public NumberPickerPage(string id) { Title = id; }

        public NumberPickerPage(BallSelectionType selectionType, System.Collections.Generic.List<int> ballOptions, Purchase currentGame,
            CollectionAutoFillButton button, System.Collections.Generic.List<int> powerballOptions, int numberOfNumbers)
        {
            var random = new System.Random();
            // Ordering by random keys shuffles the options; the first numberOfNumbers are kept,
            // then sorted ascending for display. With options 1 to 10 and a count of 3 this might
            // give "2-5-9"; a count above the number of options keeps them all.
            var picked = ballOptions.OrderBy(_ => random.Next()).Take(numberOfNumbers).OrderBy(n => n).Select(n => n.ToString()).ToList();
            // The extra ball is drawn on its own from powerballOptions and appended after the
            // sorted main numbers; an empty list adds none.
            if (powerballOptions.Count > 0)
                picked.Add(powerballOptions[random.Next(powerballOptions.Count)].ToString());
            // The button gets its text here in the constructor, before the page is ever shown, so
            // it is filled even if the page is not pushed.
            if (button != null)
                button.Text = string.Join("-", picked);
            // The title is null when no current game is given.
            Title = currentGame?.GameName;
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = string.Join("-", picked) },
                    new Button { Text = "Done", Command = new Command(async () => await Navigation.PopAsync()) }
                }
            };
        }
    }
}
