/*
 * Drives Lottery Box on the text device by typing commands such as "tap", "type", "pick", "row",
 * "action" and "answer", then checks the screen text each command returns. Draws reach the app
 * either as rows written straight into its SQLite file (StoreDraws, through StartWithDraws) or as
 * CloudKit records set up with the ResultsTests helper before start. The later tests skip the
 * device and call view models, game rules and validation directly, reaching internal members by
 * reflection. Each test starts the app in a fresh data folder, and Dispose clears the CloudKit
 * folder variable afterwards, because environment variables are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using SQLite;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace LotteryBox.Tests
{
    /// <summary>Checking numbers, the bet bucket, favorites and overview, history, statistics and sharing (J11 to J16)</summary>
    public class CheckRecordsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it after that test, so the
        /// variable is cleared after every test.
        /// </summary>
        public void Dispose() => Environment.SetEnvironmentVariable("LOTTERYBOX_CLOUDKIT_DIR", null);

        /// <summary>Powerball draws, stored as the past results are: 5 12 23 34 45 PB 6 (the latest), and an older one</summary>
        static void StoreDraws()
        {
            // Opens the same file the running app uses, in the data folder AppHost.Start has just
            // set, so the app's next query sees these rows.
            using var db = AppHost.StoreFile();
            db.Insert(new CloudKitPowerballPastResult { Id = Guid.NewGuid(), Ball1 = 5, Ball2 = 12, Ball3 = 23, Ball4 = 34, Ball5 = 45, Powerball = 6, DrawDate = new DateTime(2024, 1, 6), GameName = "Powerball" });
            db.Insert(new CloudKitPowerballPastResult { Id = Guid.NewGuid(), Ball1 = 1, Ball2 = 12, Ball3 = 30, Ball4 = 40, Ball5 = 50, Powerball = 9, DrawDate = new DateTime(2024, 1, 3), GameName = "Powerball" });
        }

        /// <summary>Types the five balls, the Powerball and the Power Play ("5 12 23 1 2 6 2") on the check page</summary>
        static string Type(TextDevice device, string numbers)
        {
            // A short input leaves the remaining fields empty: "1 2 3 4" types Ball5, Powerball
            // and PowerPlay as "", which also clears values typed for the previous play. Only the
            // screen after the last type command is returned.
            var n = numbers.Split(' ');
            var names = new[] { "Ball1", "Ball2", "Ball3", "Ball4", "Ball5", "Powerball", "PowerPlay" };
            return names.Select((name, i) => device.Do($"type {name} {(i < n.Length ? n[i] : "")}")).Last();
        }

        static TextDevice StartWithDraws()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Check Numbers");
            // The draws are stored only after Start, because Start creates the data folder that
            // holds the store file.
            StoreDraws();
            return device;
        }

        [Fact]
        public void CheckingTwoTicketsShowsThePrizeOfTheWinningOneAndATypingMistake()
        {
            // the draws are in CloudKit only: the check fetches them
            ResultsTests.CloudKitRecords(("PowerballHistory", new[] { ResultsTests.Powerball("2024-01-06", 5, 12, 23, 34, 45, 6), ResultsTests.Powerball("2024-01-03", 1, 12, 30, 40, 50, 9) }));
            var device = AppHost.Start(out _);
            device.Do("tap Check Numbers");

            // Against the latest draw 5 12 23 34 45 PB 6, this play matches three white balls and
            // the Powerball, which is expected to pay $100.
            Type(device, "5 12 23 1 2 6 2");
            var screen = device.Do("tap Check");
            Assert.Contains("Draw of 01/06/2024: 5 12 23 34 45 PB 6", screen);
            Assert.Contains("Prize: $100", screen);

            // Matches no ball of the latest draw. Its Powerball 9 equals the older draw's, but the
            // result line is for the 01/06 draw only.
            Type(device, "1 2 3 4 7 9 2");
            screen = device.Do("tap Check");
            Assert.Contains("1 2 3 4 7 9: no prize", screen);
            Assert.DoesNotContain("Prize:", screen);

            // 70 is above the white-ball maximum of 69, and "?" is not a number. Each "answer OK"
            // closes the alert before the next command.
            Type(device, "1 2 3 4 70 9 2");
            Assert.Contains("ALERT Check numbers: Ball 5 is invalid", device.Do("tap Check"));
            device.Do("answer OK");
            Type(device, "1 2 3 4 7 ? 2");
            Assert.Contains("ALERT Check numbers: Powerball number is invalid", device.Do("tap Check"));
            device.Do("answer OK");
        }

        [Fact]
        public void AutoCheckListsThePlaysOfTheBetBucketThatWon()
        {
            var device = StartWithDraws();
            // Four white balls match but the Powerball does not (9 against 6), which pays $100.
            // The second play matches nothing, hence "1 of 2 plays won".
            Type(device, "5 12 23 34 1 9 2");
            device.Do("tap Place in Bet Bucket");
            Type(device, "1 2 3 4 7 9 2");
            device.Do("tap Place in Bet Bucket");

            var screen = device.Do("tap Auto Check");

            Assert.Contains("== Auto Check ==", screen);
            Assert.Contains("1 of 2 plays won", screen);
            Assert.Contains("0. 5 12 23 34 1 9 - $100", screen);
        }

        [Fact]
        public void CheckingACustomGameListsThePoolsBestMatches()
        {
            var device = AppHost.Start(out _);
            // The custom game row is written before the pool is created, so the pool form's Game
            // picker can offer "Lotto 6".
            using (var db = AppHost.StoreFile())
                db.Insert(new CustomGame { GameName = "Lotto 6", GameType = 29, MainBallMin = 1, MainBallMax = 49, Forground = "#FFFFFF", Background = "#000000", GameRuleText = "6 of 49" });
            AppHost.CreatePool(device, "Office pool", "Lotto 6");
            device.Do("tap Check Numbers");
            // The combinations go straight into the pool's table. The pool's Id is taken from the
            // only pool row that CreatePool made.
            using (var db = AppHost.StoreFile())
            {
                var pool = db.Table<Pool>().Single();
                foreach (var balls in new[] { "1 2 3 4 5 6", "1 2 3 40 41 42", "10 20 30 31 32 33" }.Select(c => c.Split(' ')))
                    db.Insert(new PoolCombination { Ball1 = balls[0], Ball2 = balls[1], Ball3 = balls[2], Ball4 = balls[3], Ball5 = balls[4], Ball6 = balls[5],
                        MegaBall1 = "", MegaBall2 = "", PoolId = pool.Id, GameType = 29, TicketDate = new DateTime(2024, 1, 6) });
            }

            Assert.Contains("== Lotto 6: Office pool ==", device.Do("tap Custom Game"));
            // Typing 1 2 3 4 9 8 matches four balls of "1 2 3 4 5 6", three of "1 2 3 40 41 42"
            // and none of the third combination. Only the best match is kept, so one row is
            // listed.
            foreach (var (ball, i) in "1 2 3 4 9 8".Split(' ').Select((b, i) => (b, i)))
                device.Do($"type Ball{i + 1} {ball}");
            var screen = device.Do("tap Check");

            Assert.Contains("list MatchingNumbersList: 1 rows", screen);
            Assert.Contains("4 of 6 · Min prize:", screen);
        }

        [Fact]
        public void PlaysPutInTheBetBucketCanBeRemoved()
        {
            var device = AppHost.Start(out _);
            device.Do("tap Check Numbers");
            Type(device, "1 2 3 4");
            // With four numbers typed, Ball 5 is empty, so the play is refused with the
            // required-field error before it is placed.
            Assert.Contains("ALERT Check numbers: Ball 5 is required", device.Do("tap Place in Bet Bucket"));
            device.Do("answer OK");
            Type(device, "1 2 3 4 5 6 2");
            device.Do("tap Place in Bet Bucket");
            Type(device, "7 8 9 10 11 12 2");
            Assert.Contains("7 8 9 10 11 12: placed in the bet bucket", device.Do("tap Place in Bet Bucket"));

            Assert.Contains("2 Entries", device.Do("tap Bet Bucket"));
            // Rows are in the order the plays were placed, so row 0 is the first play. Tapping a
            // row asks for confirmation, and "answer Remove" removes it.
            Assert.Contains("Remove 1 2 3 4 5 PB 6 from the bet bucket?", device.Do("row nativeListView 0"));
            var screen = device.Do("answer Remove");

            Assert.Contains("1 Entries", screen);
            Assert.Contains("0. 7 · 8 · 9 · 10 · 11 · PB 12", screen);

            // By now the bucket is empty, yet Clear is expected to raise exactly one change, on
            // the test's own thread.
            device.Do("row nativeListView 0");
            device.Do("answer Remove");
            var bucket = AppHost.Shown<BetBucketViewModel>();
            var changes = AppHost.ChangesOnMainThread(bucket.BetBucketLineItemBag);
            bucket.Clear();
            Assert.Equal(new[] { true }, changes);
        }

        [Fact]
        public void AFavoriteIsKeptAndTheOverviewShowsTheCheckedNumbers()
        {
            var device = StartWithDraws();
            // 27 is above the Powerball maximum of 26, so the favorite is refused.
            Type(device, "5 12 23 34 45 27 2");
            Assert.Contains("ALERT Check numbers: Powerball number is invalid", device.Do("tap Add to Favorites"));
            device.Do("answer OK");
            Type(device, "5 12 23 34 45 6 2");
            device.Do("tap Add to Favorites");
            // The check is what puts the numbers into History, so the Overview has an entry to
            // show.
            device.Do("tap Check");

            var screen = device.Do("tap Favorites");
            Assert.Contains("Combinations(1)", screen);
            Assert.Contains("0. 5 · 12 · 23 · 34 · 45 · PB 6", screen);

            device.Do("back");
            device.Do("tap History");
            Assert.Contains("0. Powerball 5 12 23 34 45 6 - 01/06/2024: Jackpot", device.Do("tap Overview"));
        }

        [Fact]
        public void HistoryListsTheChecksAndWhatTheyWon()
        {
            var device = StartWithDraws();
            Type(device, "5 12 23 1 2 6 2");
            device.Do("tap Check");
            Type(device, "1 2 3 4 7 9 2");
            device.Do("tap Check");

            var screen = device.Do("tap History");
            // The newest check is listed first.
            Assert.Contains("0. Powerball 1 2 3 4 7 9 - 01/06/2024: no prize", screen);
            Assert.Contains("1. Powerball 5 12 23 1 2 6 - 01/06/2024: $100", screen);

            // Tapping a history row opens that entry's details, including the share of draws that
            // won.
            screen = device.Do("row nativeListView 1");
            Assert.Contains("1 of 1 draws won (100%)", screen);
            Assert.Contains("1 / 360 (draws completed, 359 left)", screen);

            // Edit asks for confirmation before opening the Edit page. After Save, the renamed
            // entry shows the new name in place of the game and numbers.
            device.Do("action nativeListView 0 Edit");
            Assert.Contains("== Edit ==", device.Do("answer Yes"));
            device.Do("type PoolHistoryName Office ticket");
            Assert.Contains("0. Office ticket - 01/06/2024: no prize", device.Do("tap Save"));
            // Deleting asks "Yes" and then confirms with an OK alert. Only the renamed entry is
            // left in the list and in the PoolHistory table.
            device.Do("action nativeListView 1 Delete");
            device.Do("answer Yes");
            Assert.Contains("list nativeListView: 1 rows", device.Do("answer OK"));
            using var db = AppHost.StoreFile();
            Assert.Equal(new[] { "Office ticket" }, db.Table<PoolHistory>().Select(h => h.PoolHistoryName));
        }

        [Fact]
        public void StatisticsCountHowOftenEachNumberOfTheStoredDrawsWasDrawn()
        {
            var device = StartWithDraws();
            device.Do("tap Statistics");
            var ballOptions = new System.Collections.ObjectModel.ObservableCollection<string>();
            // The page's bag is replaced by a collection the test holds, so it can see which
            // options the page fills in.
            AppHost.Shown<StatisticsViewModel>().BallOptionsBag = ballOptions;
            device.Do("tap Number Frequency");

            var screen = device.Do("tap Number Frequency");
            Assert.Equal(new[] { "PowerBall", "DoublePlay", "PowerPlay" }, ballOptions);

            // The two stored draws hold ten white balls, of which 12 appears in both. That leaves
            // nine numbers (1 5 12 23 30 34 40 45 50): 12 is first with two draws, and 50 is last.
            Assert.Contains("list FrequencyList: 9 rows", screen);
            Assert.Contains("0. 12 - drawn 2 times", screen);
            Assert.Contains("8. 50 - drawn 1 times", screen);
            // Multiplier frequency counts the Powerballs, 6 and 9, once each.
            screen = device.Do("pick DataType MultiplierFrequency");
            Assert.Contains("list FrequencyList: 2 rows", screen);
            Assert.Contains("0. 6 - drawn 1 times\n  1. 9 - drawn 1 times", screen);
            Assert.Contains("== Check Numbers ==", device.Do("tap Show Ticket"));
        }

        [Fact]
        public void SharingAGamesResultsSharesThemAsText()
        {
            var device = StartWithDraws();
            device.Do("tap Share");

            // "show" prints the current screen again, with the stored results newest first.
            var screen = device.Do("show");
            Assert.Contains("0. 5 12 23 34 45 - PB 6", screen);
            Assert.Contains("1. 1 12 30 40 50 - PB 9", screen);

            screen = device.Do("tap Share");
            // The shared text comes back as an alert, because presenting the activity controller
            // shows its items that way on the device.
            Assert.Contains("ALERT Shared: Powerball", screen);
            Assert.Contains("01/03/2024  1 12 30 40 50  9", screen);
            device.Do("answer OK");
        }

        [Fact]
        public void PrizesFollowTheMatchedBallsAndThePowerball()
        {
            var device = StartWithDraws();
            // Each play is typed with Power Play 2. The helper returns the screen line that starts
            // with the typed numbers.
            string Prize(string numbers)
            {
                Type(device, numbers + " 2");
                return device.Do("tap Check").Split('\n').First(l => l.StartsWith(numbers + ":")).Trim();
            }

            // All five plus the Powerball wins the jackpot; five without it pays $1,000,000; four
            // plus the Powerball pays $50,000; three without it pays $7; the Powerball alone pays
            // $4; two without it pays nothing.
            Assert.EndsWith(": Jackpot", Prize("5 12 23 34 45 6"));
            Assert.EndsWith(": $1,000,000", Prize("5 12 23 34 45 7"));
            Assert.EndsWith(": $50,000", Prize("5 12 23 34 1 6"));
            Assert.EndsWith(": $7", Prize("5 12 23 1 2 7"));
            Assert.EndsWith(": $4", Prize("1 2 3 4 7 6"));
            Assert.EndsWith(": no prize", Prize("5 12 1 2 3 7"));
            // the drawn Powerball counts in any place of the typed numbers
            Assert.EndsWith(": $4", Prize("6 1 2 3 4 7"));
            // a typed Powerball that was drawn as a white ball matches no white ball
            Assert.EndsWith(": no prize", Prize("5 12 1 2 3 23"));
        }

        /// <summary>
        /// The view model is internal, so it is looked up by its full name. A rename makes this
        /// null and every test that uses it fails.
        /// </summary>
        static readonly Type CheckViewModel = typeof(App).Assembly.GetType("LotteryBox.ViewModels.CheckNumbersViewModel");

        /// <summary>Runs a check of the check page's view model (internal) on the rule and the checked numbers, as its checks call it</summary>
        static object RunCheck(GameRule rule, string poolNumbers, string check, params string[] drawn)
        {
            // PoolNumbers is non-public and is set by reflection. The drawn strings are passed as
            // the check method's arguments, so their count must equal its parameter count, or
            // Invoke throws.
            var viewModel = Activator.CreateInstance(CheckViewModel);
            CheckViewModel.GetProperty("GameRule").SetValue(viewModel, rule);
            CheckViewModel.GetProperty("PoolNumbers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(viewModel, poolNumbers);
            CheckViewModel.GetMethod(check).Invoke(viewModel, drawn);
            return viewModel;
        }

        [Fact]
        public void ATicketOfTwoWinningLinesListsThePrizeOfEachAndAFantasyFiveCheckItsMatch()
        {
            // the check page checks one line at a time: here a rule of two lines
            var rule = (GameRule)CheckViewModel.GetMethod("PowerballRule").Invoke(null, null);
            // A Length of 12 holds two lines of six numbers. 5 12 23 1 2 PB 9 matches three white
            // balls without the Powerball, and 34 45 1 2 3 PB 6 matches two white balls plus the
            // Powerball. Both are expected to pay $7.
            rule.Length = 12;
            var viewModel = RunCheck(rule, "5 12 23 1 2 9 34 45 1 2 3 6#0", "AddToMatchingNumbers_5PlusMega", "5", "12", "23", "34", "45", "6", "");
            var bag = (System.Collections.Generic.IEnumerable<HistoryItem>)CheckViewModel.GetProperty("MatchingNumbersLineItemBag").GetValue(viewModel);
            Assert.Equal(new[] { "$7", "$7" }, bag.Select(i => i.AmountWon));

            // a single-digit fifth number drawn while another is above 24
            viewModel = RunCheck(new GameRule { Length = 5, Prizes = { ["4"] = "$25" } }, "05,12,23,34,45", "AddToMatchingNumbers_CAFantasy5", "05", "12", "23", "34", "9");
            var match = (MatchingLineItem)CheckViewModel.GetProperty("MatchingLineItem").GetValue(viewModel);
            Assert.Equal(("4 Numbers Match", "$25"), (match.Matched, match.AmountWon));
        }

        [Fact]
        public async System.Threading.Tasks.Task HistoryMarksTheLastLineOfADateOrGameWhereTheCellTypesMix()
        {
            var selected = new SelectNumbersHistoryItem { HistoryItemType = (int)Views.Cells.SelectNumbers, Date = new DateTime(2024, 1, 6) };
            var winning = new WinningHistoryLineItem { HistoryItemType = (int)Views.Cells.WinningNumbers, SelectedGameInfo = new GameInfo { GameName = "Powerball" } };
            // The same winning item sits at both ends, with a different cell type between. The
            // method is expected to mark the winning item as the last of its game and the selected
            // item as the last of its date.
            var viewModel = new HistoryViewModel(null) { HistoryLineItemBag = new Helpers.ObservableRangeCollection<HistoryItem> { winning, selected, winning } };

            await (System.Threading.Tasks.Task)typeof(HistoryViewModel).GetMethod("UpdateHistoryItemsWithDateLabels", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(viewModel, null);

            Assert.True(winning.isLastItemOfTheGame);
            Assert.True(selected.isLastItemOfTheDate);
        }

        [Fact]
        public void AFivePlusOnePlayNeedsFiveBallsAPowerballAndAPowerPlayInRange()
        {
            // White balls must lie in 1 to 69 and the Powerball must be at most 26. FirstError
            // returns only the first message.
            var rule = new GameRule { MainBallMin = 1, MainBallMax = 69, PowerballBallMax = 26, MegaBallName = "Powerball" };
            string FirstError(string b1, string b5, string pb, string pp)
            {
                var play = new HistoryItem { GameType = 0, BallNumber1 = b1, BallNumber2 = "2", BallNumber3 = "3", BallNumber4 = "4", BallNumber5 = b5, MegaBallNumber = pb, PowerPlayNumber = pp };
                play.Validate(rule);
                return play.Errors.Values.SelectMany(e => e).FirstOrDefault()?.Message;
            }

            // The bounds 69 and 26 pass. 70, 0 and the non-number "x" are invalid, and an empty
            // Power Play is required.
            Assert.Null(FirstError("1", "69", "26", "2"));
            Assert.Equal("Ball 5 is required", FirstError("1", "", "26", "2"));
            Assert.Equal("Ball 1 is invalid", FirstError("70", "5", "26", "2"));
            Assert.Equal("Ball 1 is invalid", FirstError("0", "5", "26", "2"));
            Assert.Equal("Powerball number is invalid", FirstError("1", "5", "27", "2"));
            Assert.Equal("Powerplay number is required", FirstError("1", "5", "26", ""));
            Assert.Equal("Ball 1 is invalid", FirstError("x", "5", "26", "2"));
            // Game type 1 has no fifth ball, so the first error reported is the Powerball's "?".
            var fourPlusOne = new HistoryItem { GameType = 1, BallNumber1 = "1", BallNumber2 = "2", BallNumber3 = "3", BallNumber4 = "4", MegaBallNumber = "?", PowerPlayNumber = "2" };
            fourPlusOne.Validate(rule);
            Assert.Equal("Powerball number is invalid", fourPlusOne.Errors.Values.SelectMany(e => e).First().Message);
        }

        [Fact]
        public void AGameRuleSplitsTheCheckedNumbersAndPaysOnlyItsPrizes()
        {
            var rule = new GameRule { Prizes = { ["1"] = "$1", ["1+1"] = "$2", ["p"] = "$3" } };

            // Index 5 gives the sixth number without its "#0" ending. Index 6 lies past the last
            // number and gives "".
            Assert.Equal("6", rule.GetBallSubstringAt(5, "5 12 23 34 45 6#0"));
            Assert.Equal("", rule.GetBallSubstringAt(6, "5 12 23 34 45 6#0"));
            // Only combinations keyed in Prizes pay: "1", "1+1" and "p" here. The argument sets
            // shown without a key, such as two balls with the bonus, give null.
            Assert.Null(rule.GetStringAmount(1, false, 2));
            Assert.Equal("$1", rule.GetStringAmount(1, false, 0));
            Assert.Equal("$2", rule.GetStringAmount(1, true, 2));
            Assert.Null(rule.GetStringAmount(2, true, 2));
            Assert.Equal("$3", rule.GetStringAmount(3, "p"));
        }

        [Fact]
        public void ACustomGameCheckKeepsOnlyTheBestMatchesWithAtLeastTheMinimumBalls()
        {
            PoolCombination Combination(string balls, string prize)
            {
                var b = balls.Split(' ');
                return new PoolCombination { Ball1 = b[0], Ball2 = b[1], Ball3 = b[2], Ball4 = b[3], Ball5 = b[4], Ball6 = b[5], Prize = prize, TicketDate = new DateTime(2024, 1, 6) };
            }
            // Prizes are stored as plain numbers, such as "1500", and are shown as "$1,500".
            var pool = new PoolItemDetail { Combinations = { Combination("1 2 3 4 5 6", "1500"), Combination("1 2 3 4 40 41", "80"), Combination("1 2 3 30 31 32", "5"), Combination("1 2 20 21 22 23", null) } };
            var viewModel = new CheckNumbersOfCustomGameViewModel(new PurchaseItem(), pool) { MatchingNumbersLineItemBag = new System.Collections.ObjectModel.ObservableCollection<HistoryItem>(), NeedsBallNumber6Entry = true };

            // The typed numbers match five balls of the first combination and four or fewer of the
            // others. Only the best match is kept, and ball 5 (matched) is coloured differently
            // from ball 6 (unmatched).
            viewModel.AddToMatchingNumbers_Lotto6("1", "2", "3", "4", "5", "9");
            Assert.Equal(new[] { "5 of 6\nMin prize: $1,500" }, viewModel.MatchingNumbersLineItemBag.Select(i => i.BingoCaption));
            var best = viewModel.MatchingNumbersLineItemBag.Single();
            Assert.Equal(("#FFFF00", "#FFFFFF"), (best.BallBackgroundColor5, best.BallBackgroundColor6));

            viewModel.Clear();
            // The first two combinations tie at four matches and are both kept. The three-match
            // combination is dropped.
            viewModel.AddToMatchingNumbers_Lotto6("1", "2", "3", "4", "50", "51");
            Assert.Equal(new[] { "4 of 6\nMin prize: $1,500", "4 of 6\nMin prize: $80" }, viewModel.MatchingNumbersLineItemBag.Select(i => i.BingoCaption).OrderBy(c => c));

            viewModel.Clear();
            // No combination matches more than two balls, which is below the minimum, so nothing
            // is listed.
            viewModel.AddToMatchingNumbers_Lotto6("1", "2", "50", "51", "52", "53");
            Assert.Empty(viewModel.MatchingNumbersLineItemBag);

            viewModel.NeedsBallNumber5Entry = viewModel.NeedsMegaBallEntry = true;
            // A 5-plus-Mega check with no white balls typed adds nothing.
            viewModel.AddToMatchingNumbers_5PlusMega("", "", "", "", "", "60", "");
            Assert.Empty(viewModel.MatchingNumbersLineItemBag);
        }
    }
}
