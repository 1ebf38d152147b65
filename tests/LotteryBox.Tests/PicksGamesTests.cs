/*
 * The first region drives the app through the text device for quick picks, organic picks, custom
 * ranges, custom games, custom collections and Daily Derby. It reads results from the screen text
 * with the Numbers and Rows helpers, and uses ShowUntil for work the code posts after a delay. The
 * Rules region calls CombinationHelper, the view models and the validatable items directly. It
 * repeats random draws many times to check ball counts, ranges and the absence of repeats.
 * GameInfoManager's current game is static state, so the constructor clears it before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.Lottery;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace LotteryBox.Tests
{
    /// <summary>Quick picks, organic picks, custom ranges, custom games, custom collections and Daily Derby (jobs J5 to J10).</summary>
    public class PicksGamesTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and no test
        /// inherits another's chosen game.
        /// </summary>
        public PicksGamesTests()
        {
            // A new process starts without a current game
            GameInfoManager.CurrentGame = null;
            GameInfoManager.CurrentGameInfo = null;
            GameInfoManager.CurrentGameRule = null;
        }

        /// <summary>
        /// Splits on commas and spaces and drops empty parts, so "5, 12,3" gives [5, 12, 3]. Any
        /// part that is not a number throws a FormatException.
        /// </summary>
        static List<int> Numbers(string text) => text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

        /// <summary>
        /// Returns the captured row count as text, or "" when the named list is not on the screen.
        /// </summary>
        static string Rows(string screen, string list) =>
            Regex.Match(screen, "list " + list + @": (\d+) rows").Groups[1].Value;

        /// <summary>The device shows work that the code posts after a delay once a later command runs.</summary>
        static string ShowUntil(TextDevice device, string text)
        {
            // Polls at most 20 more times, 100 ms apart (about two seconds), and returns the last
            // screen even if the text never appears.
            var screen = device.Do("show");
            for (int i = 0; i < 20 && !screen.Contains(text); i++)
            {
                Thread.Sleep(100);
                screen = device.Do("show");
            }
            return screen;
        }

        /// <summary>
        /// Starts a new host and adds a game of type Custom with a main ball maximum of 40. The
        /// device is left on the screen shown after Add Game.
        /// </summary>
        static TextDevice AddCustomGame(string name)
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("tap Custom Games");
            device.Do("tap New Game");
            device.Do("type GameNameEntry " + name);
            device.Do("pick GameTypePicker Custom");
            device.Do("pick MainBallMaxPicker 40");
            Assert.Contains("Added", device.Do("tap Add Game"));
            return device;
        }

        #region Jobs through the app

        [Fact]
        public void QuickPickMakesTwoLinesForTheChosenGame()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("tap Add");
            device.Do("tap QuickPicks");
            // Generate is refused until a game is picked.
            Assert.Contains("Please choose a game", device.Do("tap Generate"));

            device.Do("pick GamePicker Powerball");
            // After the two Generate taps below, the list from ChangesOnMainThread for the bag
            // must hold exactly four true entries.
            var changes = AppHost.ChangesOnMainThread(AppHost.Shown<QuickPickPageViewModel>().OuterWinningBallCollectionBag);
            device.Do("tap Generate");
            var screen = device.Do("tap Generate");

            Assert.Equal("2", Rows(screen, "QuickPickListView"));
            Assert.Equal(new[] { true, true, true, true }, changes);
            // Each line is "N. · numbers". For Powerball that means five distinct white balls from
            // 1 to 69, then a sixth ball from 1 to 26.
            foreach (Match line in Regex.Matches(screen, @"\d\. · ([\d,]+)"))
            {
                var numbers = Numbers(line.Groups[1].Value);
                Assert.Equal(6, numbers.Count);
                Assert.Equal(5, numbers.Take(5).Distinct().Count(n => n >= 1 && n <= 69));
                Assert.InRange(numbers[5], 1, 26);
            }
        }

        [Fact]
        public void OrganicPickKeepsTheGamesCountOfBallsAndSavesThemAsACollection()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("tap Add");
            // Manual is refused with an alert while no game is chosen. It opens after Powerball is
            // picked.
            Assert.Contains("ALERT Add Custom Collection: Please choose a game", device.Do("tap Manual"));
            device.Do("answer OK");
            device.Do("back");
            device.Do("pick GamePicker Powerball");
            device.Do("tap Add");
            device.Do("tap Manual");
            for (int i = 0; i < 5; i++)
                device.Do("row BallsList 0");
            // This sixth tap still leaves 5 balls picked, so picks stop at the game's count.
            // BallsList drops from 69 to 64.
            var screen = device.Do("row BallsList 0");
            Assert.Equal("5", Rows(screen, "ShuffledList"));
            Assert.Equal("64", Rows(screen, "BallsList"));

            screen = device.Do("tap Save");
            Assert.Contains("== Custom Collections ==", screen);
            Assert.Contains("Organic Pick · 65, 66, 67, 68, 69 · [Edit]", screen);
        }

        [Fact]
        public void OrganicPickTakesEveryOppositeColourBallAndPutsThemBackWhenUnpickedOrCleared()
        {
            var device = AppHost.Start(out _);
            var white = new BallColour { Colour = "White" };
            var red = new BallColour { Colour = "Red" };
            KeyValuePair<int, RuleNotation> Ball(int number, BallColour colour, List<BallColour> opposite) =>
                new KeyValuePair<int, RuleNotation>(number, new RuleNotation { Colours = new List<BallColour> { colour }, OppositeColours = opposite });
            // picking ball 1 puts both red balls (2 and 3) in play
            GameInfoManager.CurrentGameInfo = new GameInfo { MaximumNumberOfBallsPerSpin = 5, PurchaseDaysRuleList = Enumerable.Repeat(new GameRule(), 7).ToList(),
                MainBallRuleNotationList = new List<KeyValuePair<int, RuleNotation>> { Ball(1, white, new List<BallColour> { red }), Ball(2, red, new List<BallColour> { red }), Ball(3, red, new List<BallColour> { red }), Ball(4, white, null) } };
            OrganicPickPageViewModel viewModel = null;
            // Run posts the action to the main thread, and the "show" command runs it. Each step
            // has therefore finished before the next assertion.
            void Run(Action<OrganicPickPageViewModel> action) { Xamarin.Forms.Device.BeginInvokeOnMainThread(() => action(viewModel)); device.Do("show"); }
            IEnumerable<int> Sorted(IEnumerable<CombinationItem> balls) => balls.Select(b => b.Number).OrderBy(n => n);
            Run(_ => viewModel = new OrganicPickPageViewModel(null) { AudioSetting = new AudioSettings() });

            // Ball 1 becomes the single shuffled ball, and removing it returns all four balls to
            // the bag.
            Run(v => v.UpdateMainBallBag(v.BallsBag.Single(b => b.Number == 1)));
            Assert.Equal(new[] { 2, 3 }, Sorted(viewModel.MainBallPlay));
            Assert.Equal(new[] { 4 }, Sorted(viewModel.BallsBag));
            Run(v => v.RemoveBall(v.ShuffledBalls.Single()));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Sorted(viewModel.BallsBag));

            // ClearGame puts back the picked ball and the opposite-colour balls in the same way as
            // removing the ball.
            Run(v => v.UpdateMainBallBag(v.BallsBag.Single(b => b.Number == 1)));
            Run(v => v.ClearGame());
            Assert.Equal(new[] { 1, 2, 3, 4 }, Sorted(viewModel.BallsBag));
        }

        [Fact]
        public void CustomRangeIsAddedToACustomGameAndQuickPickedWithin()
        {
            var device = AddCustomGame("Lucky");
            device.Do("back");
            device.Do("tap Edit");
            device.Do("pick ColorPicker Red");
            device.Do("type PointsEntry 5");
            device.Do("tap Update");
            device.Do("pick ColorPicker Gold");
            device.Do("type MinPointsEntry 5");
            // "ten" is not a number, so Save Range alerts. After 15 is typed, the Gold range 5 to
            // 15 saves.
            device.Do("type MaxPointsEntry ten");
            Assert.Contains("ALERT Incorrectly formatted value.", device.Do("tap Save Range"));
            device.Do("answer OK... Will Fix.");
            device.Do("type MaxPointsEntry 15");
            device.Do("tap Save Range");
            device.Do("pick ColorPicker Green");
            device.Do("type MinPointsEntry 20");
            device.Do("type MaxPointsEntry 30");
            Assert.Contains("ColorPicker: Green (", device.Do("tap Save Range"));
            device.Do("pick ColorPicker Cherry");
            device.Do("tap Save Range");
            Assert.Contains("== Custom Collections ==", device.Do("answer Yes"));

            device.Do("pick GamePicker Lucky");
            device.Do("tap Add");
            // Tapping the item by its changed title still opens the ranges page.
            AppHost.Shown<CreateCustomCollectionViewModel>().CustomCollectionItems[2].Title = "Tirage rapide"; // as another language shows it
            var screen = device.Do("tap Tirage rapide");
            // The two saved ranges are listed, 5 to 15 and 20 to 30.
            Assert.Contains("0. 5 - 15 · [Delete]", screen);
            Assert.Contains("1. 20 - 30 · [Delete]", screen);
            // Row 0 selects the 5 to 15 range. Two Quick Pick taps must then give two distinct
            // numbers inside it.
            device.Do("row cvpRanges 0");
            device.Do("tap Quick Pick");
            screen = device.Do("tap Quick Pick");

            // The match starts at the cvpTheList section so that numbers from other lists on the
            // screen are not counted.
            var picked = Regex.Matches(screen.Substring(screen.IndexOf("list cvpTheList")), @"\d\. (\d+) · \[Remove\]")
                .Select(m => int.Parse(m.Groups[1].Value)).ToList();
            Assert.Equal(2, picked.Distinct().Count(n => n >= 5 && n <= 15));
        }

        [Fact]
        public void CustomGameIsAddedListedAndEdited()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("tap Custom Games");
            device.Do("tap New Game");
            device.Do("pick GameTypePicker CustomPowerball");
            device.Do("pick MainBallMaxPicker 69");
            device.Do("pick MegaBallMaxPicker 25");
            // Add Game is refused until a game name is typed.
            Assert.Contains("Game Name is required", device.Do("tap Add Game"));
            device.Do("type GameNameEntry Weekly");
            device.Do("tap Add Game");

            var screen = device.Do("back");
            // The listing combines the type's ball count with the chosen maxima: 5 numbers up to
            // 69 and a mega ball up to 25.
            Assert.Contains("Weekly · 5 numbers from 1 to 69 and a mega ball from 1 to 25 · [Edit]", screen);

            device.Do("tap Edit");
            device.Do("pick ColorPicker LightBlue");
            screen = device.Do("tap Update");
            // After Update the colour is added to the description, and reopening Edit shows the
            // picker set to LightBlue.
            Assert.Contains("Weekly · 5 numbers from 1 to 69 and a mega ball from 1 to 25, LightBlue · [Edit]", screen);
            Assert.Contains("ColorPicker: LightBlue (", device.Do("tap Edit"));
        }

        [Fact]
        public void CustomCollectionNumbersAreSetAndListedForItsGame()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("pick GamePicker Mega Millions");
            device.Do("tap Add");
            device.Do("tap Manual");
            device.Do("row BallsList 0");
            device.Do("tap Save");

            device.Do("tap Edit");
            // The repeated 12 and the "x" are dropped, so the new row 1 reads "3, 12, 25".
            device.Do("type NumbersEntry 3, 12, 12, x, 25");
            var screen = device.Do("tap Add Numbers");
            Assert.Contains("1. 3, 12, 25 · [Remove]", screen);
            // Remove takes row 0, the set saved from the organic pick, so the collection is left
            // with 3, 12, 25 only.
            device.Do("tap Remove");
            screen = device.Do("tap Done");
            Assert.Contains("Mega Millions: 1 collection(s)", screen);
            Assert.Contains("Organic Pick · 3, 12, 25 · [Edit]", screen);

            // Collections are counted per game, so Powerball has none.
            Assert.Contains("Powerball: 0 collection(s)", device.Do("pick GamePicker Powerball"));
        }

        [Fact]
        public void DailyDerbyPlayIsAddedForADailyDerbyGameOnly()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Picks");
            device.Do("pick GamePicker Powerball");
            var screen = device.Do("tap Daily Derby");
            // Powerball is not a Derby game, so the page asks for a Derby number and Add
            // Combination alerts.
            Assert.Contains("Please choose Daily Derby no. to proceed.", screen);
            Assert.Contains("ALERT Notice:: A valid Derby game is required.", device.Do("tap Add Combination"));
            device.Do("answer OK");
            device.Do("back");

            device.Do("pick GamePicker Daily Derby");
            screen = device.Do("tap Daily Derby");
            // Row 0 holds three distinct horses from 1 to 12. Each horse is also shown bracketed
            // on its own line, and "\r" is stripped so the check holds with either line ending.
            var horses = Numbers(Regex.Match(screen, @"0\. ([\d,]+)").Groups[1].Value);
            Assert.Equal(3, horses.Distinct().Count(n => n >= 1 && n <= 12));
            Assert.Contains($"[{horses[0]}]\n[{horses[1]}]\n[{horses[2]}]", screen.Replace("\r", ""));

            // Subscribes to "RefreshCombinations" from CustomGameCollectionPage to record the
            // thread the message arrives on. The message must arrive on the test's own thread.
            var mainThread = Environment.CurrentManagedThreadId;
            var refreshedOn = 0;
            Xamarin.Forms.MessagingCenter.Subscribe<LotteryBox.Pages.CustomGameCollectionPage>(this, "RefreshCombinations", _ => refreshedOn = Environment.CurrentManagedThreadId);
            device.Do("tap Add Combination");
            // The new collection appears only after work posted with a delay, so ShowUntil polls
            // for it.
            screen = ShowUntil(device, "Daily Derby: 1 collection(s)");
            Assert.Equal(mainThread, refreshedOn);
            Assert.Contains($"COMBINATION FOR  TO Daily Derby · {string.Join(", ", horses)} · [Edit]", screen);
        }

        [Fact]
        public async Task ACollectionOfAnotherGameThanTheCurrentKeepsItsOwnGame()
        {
            await AppHost.NewStore();
            // The current game is Mega Millions, yet the pool saved for Powerball must keep
            // Powerball's game type.
            GameInfoManager.CurrentGameInfo = GameInfoManager.GetGameInfo(PlatformStore.StandardGameRule((int)LotteryBox.Data.Enums.GameType.MegaMillions));
            var repository = new LotteryBox.Data.Repositories.AppDataRepository(App.CurrentSqliteConnection);
            repository.SavePool(new PoolItemDetail { PoolName = "Mine", GameName = "Powerball", GameType = (int)LotteryBox.Data.Enums.GameType.Powerball, PoolNumber = "1,2" }, true);
            Assert.Equal((int)LotteryBox.Data.Enums.GameType.Powerball, repository.GetCustomCollectionItems("Powerball").Single().GameType);
        }

        #endregion

        #region Rules

        [Fact]
        public void QuickPicksDrawEachBallSetWithoutRepeatsWithinTheGamesRange()
        {
            // The three standard rules include GameType.None. The Tiny rule draws 6 of 7 main
            // balls and 2 of 2 yellow balls, leaving almost no free numbers, so any repeat would
            // show quickly over 200 draws.
            var rules = new[]
            {
                PlatformStore.StandardGameRule((int)LotteryBox.Data.Enums.GameType.Powerball),
                PlatformStore.StandardGameRule((int)LotteryBox.Data.Enums.GameType.SuperLotto),
                PlatformStore.StandardGameRule((int)LotteryBox.Data.Enums.GameType.None),
                new GameRule { UUID = "Tiny", MaxMainPoolBalls = 6, MaxMainPool = 7, MaxYellowPoolBalls = 2, MaxYellowPool = 2 }
            };
            foreach (var rule in rules)
                for (int i = 0; i < 200; i++)
                {
                    var line = CombinationHelper.PickCombinationNumbers(rule, true, out var numbers);
                    var main = line.AllPickNumbers.Where(b => !b.IsMegaPoolNumber).Select(b => b.Number).ToList();
                    var mega = line.AllPickNumbers.Where(b => b.IsMegaPoolNumber).Select(b => b.Number).ToList();
                    // The main balls counted are MaxMainPoolBalls plus MaxItemA, each distinct and
                    // within 1 to MaxMainPool.
                    Assert.Equal(rule.MaxMainPoolBalls + rule.MaxItemA, main.Distinct().Count(n => n >= 1 && n <= rule.MaxMainPool));
                    Assert.Equal(rule.MaxYellowPoolBalls, mega.Distinct().Count(n => n >= 1 && n <= rule.MaxYellowPool));
                    // The out list gives the main balls first, then the mega balls, in the line's
                    // order.
                    Assert.Equal(main.Concat(mega), numbers);
                    Assert.Equal(numbers.Sum(), CombinationHelper.TotalNumbersSum(numbers));
                }

            var powerball = rules[0];
            // With "5,12" already in the line, 69 is accepted, 12 is refused as a repeat and 70 is
            // above Powerball's maximum.
            Assert.True(CombinationHelper.IsValidPositions(powerball, "5,12", 69));
            Assert.False(CombinationHelper.IsValidPositions(powerball, "5,12", 12));
            Assert.False(CombinationHelper.IsValidPositions(powerball, "5,12", 70));

            var bag = new System.Collections.ObjectModel.ObservableCollection<CombinationItem>();
            var quickPick = new CombinationPageViewModel { CombinationType = LotteryBox.Enums.CombinationType.QuickPick, GameRule = powerball,
                OwnCombinationLineItem = new HistoryItem { BallNumber1 = "5", BallNumber2 = "12" }, BallsBag = bag };
            // The own line already holds 12, so tapping 12 adds nothing, while tapping 69 adds it
            // to the bag.
            quickPick.GridViewTappedItem(new CombinationItem { Number = 12 });
            Assert.Empty(bag);
            quickPick.GridViewTappedItem(new CombinationItem { Number = 69 });
            Assert.Equal(69, bag.Single().Number);
        }

        [Fact]
        public async Task QuickPickPageLinesKeepEachBallSetWithinTheRuleWithoutRepeats()
        {
            await AppHost.NewStore();
            Xamarin.Forms.Device.MainLoop = null;
            var viewModel = new QuickPickPageViewModel();
            viewModel.OnAppearing();
            // The Tight rule takes 6 of 8 main balls and 2 of 3 mega balls, so the 150 lines make
            // repeats likely to show.
            var tight = new GameRule { UUID = "Tight", MaxMainPoolBalls = 6, MaxMainPool = 8, MaxYellowPoolBalls = 2, MaxYellowPool = 3 };
            for (int i = 0; i < 150; i++)
                await viewModel.GenerateForEuro(tight, GameInfoManager.GetGameInfo(tight));

            Assert.Equal(150, viewModel.QuickPickItemBag.Count);
            foreach (var line in viewModel.QuickPickItemBag.Select(l => Numbers(l.CombinationDetail)))
            {
                // In each line the first six numbers are distinct main balls from 1 to 8. The rest
                // are two distinct mega balls from 1 to 3.
                Assert.Equal(6, line.Take(6).Distinct().Count(n => n >= 1 && n <= 8));
                Assert.Equal(2, line.Skip(6).Distinct().Count(n => n >= 1 && n <= 3));
            }
        }

        [Fact]
        public async Task CustomRangeQuickPicksEveryNumberOfTheRangeOnceAndRefusesAReversedRange()
        {
            await AppHost.NewStore();
            var viewModel = new CustomQuickPickRangePageViewModel();
            // CreationKeyBasket holds "min|max". Here the minimum 9 is above the maximum 6, so the
            // pick is refused and RanData is left as [0].
            viewModel.SelectedRange = new PoolItemDetail { PoolName = "9 - 6", CreationKeyBasket = "9|6" };
            viewModel.QuickPickCommand.Execute(null);
            Assert.Equal("The minimum value is above the maximum value", viewModel.Message);
            Assert.Equal(new[] { 0 }, viewModel.RanData);

            viewModel.SelectedRange = new PoolItemDetail { PoolName = "3 - 6", CreationKeyBasket = "3|6" };
            // Four picks over 3 to 6 cover each number once, and a fifth pick reports that the
            // range is used up.
            for (int i = 0; i < 4; i++)
                viewModel.QuickPickCommand.Execute(null);
            Assert.Equal(new[] { 3, 4, 5, 6 }, viewModel.RanData.OrderBy(n => n));
            viewModel.QuickPickCommand.Execute(null);
            Assert.Equal("Every number of the range is picked", viewModel.Message);

            var zero = new CustomQuickPickRangePageViewModel();
            // The same view model picks from "0|0" and then from "0|1". The 0 picked first is
            // kept, so the second pick can only be 1.
            foreach (var range in new[] { "0|0", "0|1" })
            {
                zero.SelectedRange = new PoolItemDetail { PoolName = range, CreationKeyBasket = range };
                zero.QuickPickCommand.Execute(null);
            }
            Assert.Equal(new[] { 0, 1 }, zero.RanData.OrderBy(n => n));
        }

        [Fact]
        public void CustomRangeAndCustomGameValidation()
        {
            // Returns the first error message, or null when there is none.
            string FirstError(LotteryBox.Validation.ValidatableBase item) => item.Errors.Values.SelectMany(m => m).Select(m => m.Message).FirstOrDefault();

            var range = new CustomRangeItem();
            // A range needs a minimum and then a maximum. Equal values, 5 and 5, are accepted.
            range.Validate(null);
            Assert.Equal("Minimum Game Value is required", FirstError(range));
            range.SelectedDataTypeMin = "5";
            range.Validate(null);
            Assert.Equal("Maximum Game Value is required", FirstError(range));
            range.SelectedDataTypeMax = "5";
            range.Validate(null);
            Assert.Null(FirstError(range));

            // CustomEuroMillion needs a mega ball maximum. It then has 5 balls and a mega ball
            // from 1 to 12.
            var game = new CustomGameItem { SelectedGameType = "CustomEuroMillion", SelectedMainBallMax = "50" };
            game.Validate(null);
            Assert.Equal("Game Name is required", FirstError(game));
            game.GameName = "Euro";
            game.Validate(null);
            Assert.Equal("Maximum Game Value is required", FirstError(game));
            game.SelectedMegaBallMax = "12";
            game.Validate(null);
            Assert.Null(FirstError(game));
            Assert.Equal((5, true, 12), (game.BallsPicked, game.HasMegaBall, game.MegaBallMaxValue));

            // A plain Custom game has 6 balls, and its given mega ball maximum is ignored, giving
            // false and 0.
            var plain = new CustomGameItem { GameName = "Six", SelectedGameType = "Custom", SelectedMainBallMax = "49", SelectedMegaBallMax = "12" };
            plain.Validate(null);
            Assert.Null(FirstError(plain));
            Assert.Equal((6, false, 0), (plain.BallsPicked, plain.HasMegaBall, plain.MegaBallMaxValue));
        }

        [Fact]
        public void CollectionNumbersLeaveOutRepeatsAndWhatIsNotANumber()
        {
            // From "7, 3,3 x 41" the repeated 3 and the "x" are left out, and the numbers keep
            // their order: 7, 3, 41.
            new CustomCollectionItem().ConvertToBalls(new CombinationItem { BallNumber = "7, 3,3 x 41" }, out var combinations);
            Assert.Equal(new[] { 7, 3, 41 }, combinations.Single().Select(n => n.BallNumber));
        }

        #endregion
    }
}
