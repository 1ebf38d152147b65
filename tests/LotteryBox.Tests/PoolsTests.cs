/*
 * Drives the app through a text device to create, edit, share, delete and draw pools, then calls
 * the winning-number generators, the pool store and pool validation directly. The screen tests
 * start a new app with AppHost.Start, send commands such as tap, type, pick, row and answer, and
 * check the screen text each command returns. Draw tests set the static LotteryHelper.DrawCounter
 * before drawing and reset it to zero in a finally block, because that value is shared by every
 * test in the process and would otherwise carry over.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.Games;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace LotteryBox.Tests
{
    public class PoolsTests
    {
        // The list drops a deleted pool once a background task has deleted it: look again until it shows.
        static string Until(TextDevice device, string text)
        {
            var screen = device.Do("show");
            // At most 50 more looks 100 ms apart, so text that never appears fails the assertion
            // below after about five seconds instead of blocking the run.
            for (int i = 0; i < 50 && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = device.Do("show");
            }
            Assert.Contains(text, screen);
            return screen;
        }

        [Fact]
        public void PoolsAreCreatedListedEditedDeletedAndDrawn()
        {
            // The out parameter gives the first screen; a new app starts with an empty pool list.
            var device = AppHost.Start(out var screen);
            Assert.Contains("list nativeListView: 0 rows", screen);

            device.Do("tap Add Pool");
            // Saving with no name raises the required-name alert, which is dismissed before typing
            // resumes.
            Assert.Contains("ALERT Create Pool: Pool name is required", device.Do("tap Save"));
            device.Do("answer OK");
            device.Do("type PoolName Office");
            device.Do("pick Game Pick 3");
            device.Do("tap Save");
            // CreatePool runs the same add, name, pick and save steps for the second pool.
            AppHost.CreatePool(device, "Family", "Lotto 6/42");
            screen = device.Do("show");
            // Rows are numbered from 0 in creation order and show the name and game, and the
            // counter shows both pools.
            Assert.Contains("0. Office · Pick 3", screen);
            Assert.Contains("1. Family · Lotto 6/42", screen);
            Assert.Contains("Pools: 2", screen);

            device.Do("row nativeListView 0");
            device.Do("tap Edit");
            // Edit first asks for confirmation; only the Yes answer opens the edit form.
            Assert.Contains("== Edit Pool ==", device.Do("answer Yes"));
            device.Do("type PoolName Office Team");
            device.Do("type Numbers 1-2-3-4-5-6");
            // Once saved, the row also shows the typed numbers.
            Assert.Contains("0. Office Team · Pick 3 · 1-2-3-4-5-6", device.Do("tap Save"));
            device.Do("row nativeListView 0");
            device.Do("tap Edit");
            // Reopening the form shows the numbers again, so they were kept and not only shown;
            // Cancel then leaves the form unchanged.
            Assert.Contains("Numbers: 1-2-3-4-5-6", device.Do("answer Yes"));
            device.Do("tap Cancel");
            Assert.Contains("ALERT Shared: Office Team (Pick 3): 1-2-3-4-5-6", device.Do("tap Share"));
            device.Do("answer OK");

            // The recorder is attached just before the delete, so it holds only changes made by
            // that delete; the expected single true entry below means exactly one change, which
            // the recorder flags as made on the main thread.
            var changes = AppHost.ChangesOnMainThread(AppHost.Shown<PoolListNoPrimaryGameSelectionViewModel>().PoolBag);
            device.Do("row nativeListView 1");
            device.Do("tap Delete");
            device.Do("answer Yes");
            // Until is needed here because the deleted row leaves the list only after a background
            // task finishes.
            screen = Until(device, "list nativeListView: 1 rows");
            Assert.Contains("Pools: 1", screen);
            Assert.Equal(new[] { true }, changes);

            // The counter goes from 1 to 0 across the draw, which shows the draw used exactly one
            // count.
            LotteryHelper.DrawCounter = 1;
            try
            {
                device.Do("row nativeListView 0");
                screen = device.Do("tap Draw");
                Assert.Contains("== Pick 3 Result ==", screen);
                Assert.Contains("Your numbers: 1-2-3-4-5-6", screen);
                // The game draws three single digits even though the pool holds six numbers.
                Assert.Matches(new Regex(@"Winning numbers: \d-\d-\d\n"), screen);
                Assert.Equal(0, LotteryHelper.DrawCounter);
            }
            finally
            {
                LotteryHelper.DrawCounter = 0;
            }
        }

        [Fact]
        public void ADrawNeedsSixNumbersAndTheBillingCardAndRunsOrganicOrSimulated()
        {
            var device = AppHost.Start(out _);
            AppHost.CreatePool(device, "Office", "Grand Lotto 6/55");
            device.Do("row nativeListView 0");
            // A pool with no numbers yet cannot be drawn and shows a load failure.
            Assert.Contains("ALERT : Unable to load game information", device.Do("tap Draw"));
            device.Do("answer OK");

            device.Do("tap Edit");
            device.Do("answer Yes");
            device.Do("type Numbers 5-10-15-20-25-30");
            device.Do("tap Save");
            device.Do("row nativeListView 0");
            // With six numbers saved, the draw stops next at the billing card alert.
            Assert.Contains("ALERT : Billing Card (Empty)", device.Do("tap Draw"));
            device.Do("answer OK");

            // The counter goes from 2 to 1, so the simulated draw used one count.
            LotteryHelper.DrawCounter = 2;
            try
            {
                // Choosing the simulated draw type lets Draw go past the billing card alert.
                device.Do("pick DrawType Simulated Draw");
                Assert.Contains("SIMULATED draw: Grand Lotto 6/55", device.Do("tap Draw"));
                // The range goes up to 55, so each winning number may have one or two digits.
                Assert.Matches(new Regex(@"Winning numbers: \d+-\d+-\d+-\d+-\d+-\d+\n"), device.Do("tap Spin"));
                Assert.Equal(1, LotteryHelper.DrawCounter);
            }
            finally
            {
                LotteryHelper.DrawCounter = 0;
            }
        }

        [Fact]
        public void APoolOfAGameOfFewerThanSixNumbersIsDrawn()
        {
            var device = AppHost.Start(out _);
            AppHost.CreatePool(device, "Pair", "Pick 2");
            device.Do("row nativeListView 0");
            device.Do("tap Edit");
            device.Do("answer Yes");
            device.Do("type Numbers 4-7");
            device.Do("tap Save");

            LotteryHelper.DrawCounter = 1;
            try
            {
                device.Do("row nativeListView 0");
                var screen = device.Do("tap Draw");
                // The trailing newline makes sure the pool's numbers are exactly these two.
                Assert.Contains("Your numbers: 4-7\n", screen);
                Assert.Matches(new Regex(@"Winning numbers: \d-\d\n"), screen);
            }
            finally
            {
                LotteryHelper.DrawCounter = 0;
            }
        }

        [Fact]
        public void EachGameDrawsItsOwnWinningNumbers()
        {
            // Draws are random, so 50 rounds make a range, count or ordering failure likely to
            // show up.
            for (int i = 0; i < 50; i++)
            {
                // The digit games may repeat a digit, so only the count and the 0–9 range are
                // checked.
                foreach (var (digits, count) in new[] { (new Pool2Controller().GetTwoDigitsDrawWinningNumbers(), 2), (new Pool3Controller().Get3DDrawWinningNumbers(), 3),
                    (new Pool4Controller().Get4DDrawWinningNumbers(), 4), (new Pool5DController().Get5DDrawWinningNumbers(), 5), (new Pool6Controller().Get6DDrawWinningNumbers(), 6) })
                {
                    Assert.Equal(count, digits.Count);
                    Assert.All(digits, d => Assert.InRange(d, 0, 9));
                }

                // Each six-number game must give six distinct numbers from 1 to its highest
                // number.
                foreach (var (numbers, highest) in new[] { (new Pool6UController().Get6UDrawWinningNumbers(), 58), (new Pool6LController().Get6LDrawWinningNumbers(), 55),
                    (new Pool6JController().Get6JDrawWinningNumbers(), 49), (new Pool6MController().Get6MDrawWinningNumbers(), 45), (new Pool6KController().Get6KDrawWinningNumbers(), 42) })
                {
                    Assert.Equal(6, numbers.Distinct().Count());
                    Assert.All(numbers, n => Assert.InRange(n, 1, highest));
                    // Comparing with a sorted copy checks that the numbers come back already in
                    // ascending order.
                    Assert.Equal(numbers.OrderBy(n => n), numbers);
                }

                var twoD = new Pool2LController().Get2LDrawWinningNumbers();
                Assert.Equal(2, twoD.Count);
                Assert.All(twoD, n => Assert.InRange(n, 1, 31));
            }
            // Draw picks a generator from the game name; for the other name it returns an empty
            // list.
            Assert.Equal(6, PoolController.Draw("Ultra Lotto 6/58").Count);
            Assert.Empty(PoolController.Draw("Powerball"));
        }

        [Fact]
        public async Task PoolsAreCountedActiveUntilTheirLastDrawDateAndSavedByName()
        {
            var store = await AppHost.NewStore();
            // An end date of today still counts as active and yesterday does not, so a pool stays
            // active through its last draw day.
            var running = new PoolItem { Name = "Running", GameName = "Pick 3", EndDate = DateTime.Today, Numbers = "1, 2, 3" };
            var ended = new PoolItem { Name = "Ended", GameName = "Pick 4", EndDate = DateTime.Today.AddDays(-1) };
            var runningId = await store.AddPoolItem(running);
            await store.AddPoolItem(ended);

            var counts = await store.GetPoolCountInfo();
            Assert.Equal(2, counts.TotalCount);
            Assert.Equal(1, counts.ActiveCount);
            Assert.Equal(new[] { runningId }, (await store.GetActivePools()).Select(p => p.Id));

            // An item carrying an existing PoolID renames that pool; the game and numbers stay,
            // and the numbers stored as "1, 2, 3" come back as "1-2-3".
            await store.AddPoolItem(new PoolItem { PoolID = runningId, PoolName = "Renamed" });
            var renamed = (await store.GetPoolItemDetails()).Single(p => p.ID == runningId);
            Assert.Equal(("Renamed", "Pick 3", "1-2-3"), (renamed.Name, renamed.GameName, renamed.Numbers));

            // Deleting the same id twice returns true and then false, and only the other pool
            // remains.
            Assert.True(store.DeletePool(runningId));
            Assert.False(store.DeletePool(runningId));
            Assert.Equal(1, (await store.GetPoolCountInfo()).TotalCount);
        }

        [Fact]
        public void APoolNeedsANameOfAtMost51Characters()
        {
            // Joins every message with "|", so an empty string means no errors.
            string Error(string name)
            {
                var pool = new PoolItem { Name = name };
                // Validating twice must still give one message, so errors are replaced and not
                // added again.
                pool.Validate();
                pool.Validate();
                return string.Join("|", pool.Errors.Values.SelectMany(m => m).Select(m => m.Message));
            }

            // A name made only of spaces counts as missing.
            Assert.Equal("Pool name is required", Error("  "));
            // 52 characters fail and 51 pass, so the limit includes 51.
            Assert.Equal("Pool name exceeds 51 characters", Error(new string('a', 52)));
            Assert.Equal("", Error(new string('a', 51)));
        }
    }
}
