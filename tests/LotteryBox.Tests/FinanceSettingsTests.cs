/*
 * Drives the finance, settings, theme, help and maintenance screens through the text device, and
 * checks the SQLite store and view models behind them directly. UI facts start the app with
 * AppHost, tap Settings and reach each option by its row index in nativeListView, while a game is
 * picked by its row index in the foot list nativeListView2. Several facts first start and stop the
 * app to create the store file, then insert rows with AppHost.StoreFile, and only then start a
 * fresh TextDevice, so the app reads those rows at launch. Store facts instead use
 * AppHost.NewStore and await the data methods directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using SQLite;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace LotteryBox.Tests
{
    /// <summary>Finance, settings and preferences, colors and themes, help, maintenance (J19 to J23)</summary>
    public class FinanceSettingsTests
    {
        /// <summary>
        /// Starts the app, opens the Settings tab and runs the given commands in order, returning
        /// the device for the fact's further steps.
        /// </summary>
        static TextDevice OpenSettings(params string[] commands)
        {
            var device = AppHost.Start(out _);
            device.Do("tap Settings");
            foreach (var command in commands)
                device.Do(command);
            return device;
        }

        /// <summary>Each game that the foot of the settings offers for an option (rows from to before to) opens the option's page with its content</summary>
        static void EachGameOfTheFootOpensItsPage(TextDevice device, int from, int to, int option, string content)
        {
            // The row range is from inclusive and to exclusive. Each pass picks a game in the
            // foot, opens the option row, checks its content and goes back, so the next game
            // starts again from Settings.
            for (int row = from; row < to; row++)
            {
                device.Do("row nativeListView2 " + row);
                Assert.Contains(content, device.Do("row nativeListView " + option));
                device.Do("back");
            }
        }

        [Fact]
        public void J19_ExpensesAreAddedEditedListedAndSummedInTheReport()
        {
            // Settings row 0 opens the expense list, and Add Expense opens an empty editor.
            var device = OpenSettings("row nativeListView 0", "tap Add Expense");

            // Saving with no category picked is refused with an alert, which must be answered
            // before the picker can be used.
            Assert.Contains("ALERT FAILED: Please selected an expense", device.Do("tap Save"));
            device.Do("answer ok");
            device.Do("pick picker Lottery");
            device.Do("type amountEntry 12.50");
            device.Do("tap Save");
            // Answering the saved alert returns to the list, whose header shows the running total
            // of 12.50.
            Assert.Contains("Total Amount of Expenses $ 12.50", device.Do("answer ok"));
            device.Do("tap Add Expense");
            device.Do("pick picker Poker");
            device.Do("type amountEntry 20");
            device.Do("tap Save");
            var expenses = device.Do("answer ok");
            Assert.Contains("Total Amount of Expenses $ 32.50", expenses);
            // The list shows the newest expense first, so Poker is row 0 and Lottery row 1.
            Assert.Contains("1. Lottery · 12.50", expenses);

            // Editing row 1 raises the Lottery amount from 12.50 to 15.25, so the total becomes
            // 15.25 plus 20.00, or 35.25.
            device.Do("row ExpensesListView 1");
            device.Do("type amountEntry 15.25");
            device.Do("tap Save");
            Assert.Contains("0. Poker · 20.00", device.Do("answer ok"));
            device.Do("back");
            device.Do("row nativeListView 1");
            // Row 1 opens the report; moving the from date far back brings both expenses into
            // range.
            var report = device.Do("pick FromDatePicker 2000-01-01");

            // Played sums both expenses, 15.25 plus 20.00, and matches the expense total because
            // no winnings were entered.
            Assert.Contains("Played:\n35.25\nWon:\n0.00\nExpenses:\n35.25", report);
            Assert.Contains("Lottery · played 15.25 · won 0.00", report);
        }

        [Fact]
        public void J20_APreferenceIsKeptAfterARestart()
        {
            // Row 2 first shows an introductory preferences alert; answering Next opens the page
            // with the switch.
            var device = OpenSettings("row nativeListView 2");
            Assert.Contains("ALERT Preferences:", device.Do("show"));
            device.Do("answer Next");
            Assert.Contains("ShowJackpotSwitch: off", device.Do("toggle ShowJackpotSwitch"));
            // The new device starts the same app delegate against the same store, so the switch
            // reads off only if its state was stored.
            device.Stop();

            var restarted = new TextDevice();
            restarted.Start(typeof(LotteryBox.iOS.AppDelegate));
            restarted.Do("tap Settings");
            restarted.Do("row nativeListView 2");

            Assert.Contains("ShowJackpotSwitch: off", restarted.Do("answer Next"));
        }

        [Fact]
        public void J21_AGameColorAndTheAppThemeAreChosen()
        {
            var device = OpenSettings();
            // Foot games 0 to 3 each open the color page at row 3, which shows a main ball line.
            EachGameOfTheFootOpensItsPage(device, 0, 4, 3, "Main ball:");
            device.Do("row nativeListView2 1");
            device.Do("row nativeListView 3");
            device.Do("tap Main ball color");

            // Green is shown as the ARGB hex string of the color chosen for the game at foot row
            // 1.
            var colors = device.Do("tap Green");
            Assert.Contains("Mega Millions\nMain ball: #FF008000", colors);
            device.Do("back");
            device.Do("row nativeListView 4");
            // Applying with no theme selected is refused with a notice instead of an error.
            Assert.Contains("Choose a theme first", device.Do("tap Apply Theme"));
            // Vetlist row 1 is the theme that the last assertion expects to be marked as current.
            device.Do("row Vetlist 1");
            var themes = device.Do("tap Apply Theme");

            Assert.Contains("Ruby Cherry applied", themes);
            Assert.Contains("1. Ruby Cherry · (current)", themes);
        }

        [Fact]
        public void J22_HelpGameDescriptionTermsAndInformation()
        {
            var device = OpenSettings();
            // Foot games 4 to 10 each open the game description at row 5, whose text contains a
            // "Pick" line.
            EachGameOfTheFootOpensItsPage(device, 4, 11, 5, "\nPick ");
            device.Do("row nativeListView2 5");
            device.Do("row nativeListView 5");

            Assert.Contains("Pick 5 numbers from 1 to 70", device.Do("show"));
            Assert.Contains("== Information ==", device.Do("tap Preview"));
            // This game has no video, so the tutorial button shows an alert that must be answered
            // before going back.
            Assert.Contains("ALERT No video: There is no video available", device.Do("tap Video Tutorial"));
            device.Do("answer Ok");
            device.Do("back");
            device.Do("back");
            device.Do("row nativeListView 6");
            Assert.Contains("ALERT Mail to support@lotteryapp.example: Lottery Box help", device.Do("tap Send Email"));
            device.Do("answer Cancel");
            // With mail unavailable, no compose alert appears. The flag is restored in finally so
            // that later facts see mail as available.
            MessageUI.MFMailComposeViewController.CanSendMail = false;
            try { Assert.DoesNotContain("ALERT", device.Do("tap Send Email")); }
            finally { MessageUI.MFMailComposeViewController.CanSendMail = true; }
            Assert.Contains("makes no claim", device.Do("tap Terms of Use"));
        }

        [Fact]
        public void J23_TheMaintenancePageListsTheCurrentGamesPurchasesOfAKind()
        {
            // A first start and stop creates the store file, so rows can be inserted before the
            // app starts again.
            AppHost.Start(out _).Stop();
            using (var db = AppHost.StoreFile())
            {
                var pool = new Pool { Name = "Office", GameType = 0, PoolDate = DateTime.Today };
                db.Insert(pool);
                // Only this purchase is for the current game and belongs to the pool. The second
                // has another kind and is not current, so it is absent from the result.
                db.Insert(new Purchase { PurchaseId = "1", PurchaseState = "Purchased", GameName = "Powerball", GameType = 0, IsCurrentGame = true, Name = "Quick Picks", PoolId = pool.Id, PoolName = "Office", Timestamp = "2026-01-02" });
                db.Insert(new Purchase { PurchaseId = "2", PurchaseState = "Purchased", GameName = "Powerball", GameType = 0, Name = "Ranges", Timestamp = "2026-02-03" });
            }
            var device = new TextDevice();
            device.Start(typeof(LotteryBox.iOS.AppDelegate));
            device.Do("tap Settings");

            // The type picker offers the name of each inserted purchase kind as a choice.
            Assert.Contains("TypePicker:  (Quick Picks | Ranges)", device.Do("row nativeListView 8"));
            device.Do("pick TypePicker Quick Picks");
            // Start runs the maintenance for the picked kind and shows the finished screen with
            // the purchases it matched.
            var screen = device.Do("tap Start");

            Assert.Contains("You're all done", screen);
            Assert.Contains("0. Powerball · Office · 2026-01-02", screen);
            Assert.DoesNotContain("2026-02-03", screen);
        }

        [Fact]
        public async Task TheStoreKeepsExpensesWithTheirYearAndGivesTheReportTheBetsOfEachKind()
        {
            // A fresh store for this fact, used through its async data methods without the UI.
            var store = await AppHost.NewStore();
            var item = new ExpenseItem { ExpenseCategory = "Lottery", ExpenseCategoryId = 0, ExpenseDate = new DateTime(2025, 3, 1), ExpenseAmount = 2 };
            await store.AddExpenseItem(item);
            await store.AddExpenseItem(new ExpenseItem { ExpenseCategory = "Other", ExpenseCategoryId = 4, ExpenseDate = new DateTime(2026, 1, 1), ExpenseAmount = 7 });
            // Items come back with the later date first, so Last is the older Lottery item, whose
            // amount is then raised from 2 to 3.
            item = (await store.GetExpenseItemsAsync()).Last();
            item.ExpenseAmount = 3;
            await store.UpdateExpenseItem(item);

            var items = await store.GetExpenseItemsAsync();
            Assert.Equal(new[] { "Other", "Lottery" }, items.Select(i => i.ExpenseCategory));
            // The one-argument form filters by year only. The two-argument form filters by expense
            // type 4 and year 2026, matching the item whose ExpenseCategoryId is 4.
            Assert.Equal(3, (await store.GetExpenses(2025)).Single().Amount);
            Assert.Equal(7, (await store.GetExpenses(4, 2026)).Single().Amount);
            // The Lottery expense also appears as a lottery game item carrying its updated amount,
            // while no poker hands exist.
            Assert.Equal(3.0, (await store.GetLotteryGameItemsAsync()).Single().AmountPlayed);
            Assert.Empty(await store.GetHandsOfPokerAsync());
        }

        [Fact]
        public async Task TheExpensesTotalIsTheSumOfEveryExpense()
        {
            var store = await AppHost.NewStore();
            // The view model loads in the background and IsControlVisible turns true when loading
            // ends, so the fact polls it before reading the results.
            var empty = new ExpensesPageViewModel();
            while (!empty.IsControlVisible) await Task.Delay(10);
            Assert.True(empty.NoRecordsFound);

            await store.AddExpenseItem(new ExpenseItem { ExpenseCategory = "Lottery", ExpenseDate = DateTime.Today, ExpenseAmount = 1234.5m });
            await store.AddExpenseItem(new ExpenseItem { ExpenseCategory = "Poker", ExpenseDate = DateTime.Today, ExpenseAmount = 0.25m });
            var viewModel = new ExpensesPageViewModel();
            while (!viewModel.IsControlVisible) await Task.Delay(10);

            // 1234.5 plus 0.25 gives 1234.75, shown with a thousands separator and two decimals.
            Assert.Equal("Total Amount of Expenses $ 1,234.75", viewModel.TotalAmount);
            Assert.False(viewModel.NoRecordsFound);
        }

        [Fact]
        public void TheReportCountsOnlyTheChosenDatesAndLeavesOtherExpensesOutOfThePlayedTotal()
        {
            AppHost.Start(out _).Stop();
            // Three expenses of types 1, 4 and 2: the first late in the day, the second later in
            // the same month, the third in the year before.
            using (var db = AppHost.StoreFile())
                db.InsertAll(new[]
                {
                    new Expense { Name = "Scratchers", ExpenseType = 1, Amount = 5, CreatedDate = new DateTime(2025, 6, 1, 18, 0, 0), Year = 2025 },
                    new Expense { Name = "Other", ExpenseType = 4, Amount = 8, CreatedDate = new DateTime(2025, 6, 30), Year = 2025 },
                    new Expense { Name = "Custom Games", ExpenseType = 2, Amount = 40, CreatedDate = new DateTime(2024, 12, 31), Year = 2024 },
                });
            var device = new TextDevice();
            device.Start(typeof(LotteryBox.iOS.AppDelegate));
            device.Do("tap Settings");
            device.Do("row nativeListView 1");
            // The to date is set to the day of the first expense before the from date is moved to
            // the start of that year.
            device.Do("pick ToDatePicker 2025-06-01");

            var report = device.Do("pick FromDatePicker 2025-01-01");

            // The first expense is dated 18:00 on the to date yet still counts, so the to date
            // covers that whole day. The other two fall outside the range.
            Assert.Contains("Played:\n5.00\nWon:\n0.00\nExpenses:\n5.00", report);
            // A game with no expenses in range is still listed, with 0.00 played.
            Assert.Contains("Custom Games · played 0.00", report);
            Assert.Contains("Expenses · played 5.00", report);
            report = device.Do("pick ToDatePicker 2025-12-31");
            // Widening the to date adds the type-4 expense of 8 to Expenses, making 13. It does
            // not add it to Played, which stays 5.
            Assert.Contains("Played:\n5.00\nWon:\n0.00\nExpenses:\n13.00", report);
        }

        [Fact]
        public void AnExclusiveThemeStaysLockedUntilItsFeatureIsRedeemedAndTheChosenThemeIsKept()
        {
            AppHost.Start(out _).Stop();
            // The exclusive theme is inserted before launch, and Vetlist row 4 selects it.
            using (var db = AppHost.StoreFile())
                db.Insert(new AvailableTheme { Name = "Dog's Life", IsExclusive = true });
            var device = new TextDevice();
            device.Start(typeof(LotteryBox.iOS.AppDelegate));
            device.Do("tap Settings");
            device.Do("row nativeListView 4");
            device.Do("row Vetlist 4");

            Assert.Contains("Dog's Life is an exclusive theme: redeem its code to unlock it", device.Do("tap Apply Theme"));
            // The refusal stored no preference. Inserting an ExclusiveFeature keyed by the theme
            // name then lets the same theme be applied.
            using (var db = AppHost.StoreFile())
            {
                Assert.Empty(db.Table<AppPreference>().ToList());
                db.Insert(new ExclusiveFeature { FeatureKey = "Dog's Life", Name = "Dog's Life" });
            }
            device.Do("tap Apply Theme");
            device.Do("row Vetlist 1");
            Assert.Contains("1. Ruby Cherry · (current)", device.Do("tap Apply Theme"));
            device.Stop();

            using (var db = AppHost.StoreFile())
            {
                // After two themes are applied there are two preference rows, and exactly one is
                // active. It refers by key to the last theme applied and is stored as a
                // subscription-theme preference.
                var active = db.Table<AppPreference>().ToList().Single(p => p.IsActive);
                Assert.Equal("Ruby Cherry", db.Get<AppTheme>(active.PreferenceValue).Theme);
                Assert.Equal((int)AppPreferenceType.SubscriptionTheme, active.PreferenceType);
                Assert.Equal(2, db.Table<AppPreference>().Count());
            }
            // The theme handler also holds the applied theme's name in memory.
            Assert.Equal("Ruby Cherry", LotteryBox.Theme.PreferenceHandler.Theme);
        }

        [Fact]
        public void AGamesColorsAreKeptForTheThemeAndOnlyABoughtGameKeepsABonusBallColor()
        {
            // Row 3 opens the color page for the default game, and Main ball color opens the color
            // choices.
            var device = OpenSettings("row nativeListView 3", "tap Main ball color");

            var colors = device.Do("tap Red");
            Assert.Contains("Powerball\nMain ball: #FFFFFFFF\nBonus ball: #FFFF0000", colors);
            device.Do("tap Bonus ball color");
            Assert.Contains("Bonus ball: #FFFF0000", device.Do("tap Blue"));
            using (var db = AppHost.StoreFile())
            {
                // One GameColor row is stored, tagged with the game and the theme current at the
                // time.
                var color = db.Table<GameColor>().Single();
                Assert.Equal(("Powerball", "Midnight Springs", "#FFFF0000"), (color.GameName, color.ThemeName, color.PowerballBallColor));
            }

            device.Do("back");
            device.Do("row nativeListView 4");
            device.Do("row Vetlist 2");
            device.Do("tap Apply Theme");
            device.Do("back");
            // After another theme is applied, the color page shows no bonus ball color for the
            // game.
            Assert.Contains("Bonus ball: none", device.Do("row nativeListView 3"));
        }

        [Fact]
        public async Task APreferenceIsStoredOnceAndUpdatedAfterwards()
        {
            var store = await AppHost.NewStore();

            // No preference row exists before the first update, so the read yields null.
            Assert.Null(await store.GetPreferenceValueAsync(PreferenceKeys.IsShowJackpot));
            await store.UpdatePreferenceValueAsync(PreferenceKeys.IsShowJackpot, false);
            // The second update changes the existing row instead of adding one, as the count check
            // below confirms.
            await store.UpdatePreferenceValueAsync(PreferenceKeys.IsShowJackpot, true);

            Assert.True((await store.GetPreferenceValueAsync(PreferenceKeys.IsShowJackpot)).Value.Value);
            using (var db = AppHost.StoreFile())
                Assert.Equal(1, db.Table<UserPreference>().Count());
        }

        [Fact]
        public void TheMenusGamesListIsShownAgainWhenItIsConfiguredAgain()
        {
            // The handler captures GamesBag at each change notification, so the assertion shows
            // that a second Configure with the same game raises the change again.
            var menu = new AppMenuViewModel(null);
            var game = new GameInfo { GameName = "Powerball" };
            menu.Configure(game);
            var shown = menu.GamesBag;
            menu.PropertyChanged += (s, e) => shown = e.PropertyName == nameof(menu.GamesBag) ? menu.GamesBag : shown;
            menu.Configure(game);
            Assert.Equal("Powerball", shown.Single().Name);
        }
    }
}
