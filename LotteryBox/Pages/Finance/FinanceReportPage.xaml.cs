/*
 * Builds a spending report for a chosen date range. It loads poker hands, expenses, lottery games,
 * scratcher cards and custom games, keeps the records dated inside the range, and sums the amounts
 * played and won per category. The totals fill two labels, the expenses fill their own list, and a
 * six-row summary (Poker, Lottery, Scratchers, Custom Games, Expenses, Total) fills
 * BetSummaryListView. The report is rebuilt only by DatesUpdated, which runs from the from-date
 * handler; nothing is computed when the page appears.
 */
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Finance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinanceReportPage : ContentPage
    {
        readonly List<BetItem> Bets = new List<BetItem>();

        public FinanceReportPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Any date change here recomputes the whole report from the database.
        /// </summary>
        private void FromDatePicker_DateSelected(object sender, EventArgs e)
        {
            this.DatesUpdated(sender, e);
        }

        private async void DatesUpdated(object sender, EventArgs args)
        {
            try
            {
                // All five tables are read in full and then filtered in memory.
                var theHands = await App.Database.GetHandsOfPokerAsync();
                var theExpenses = await App.Database.GetExpenseItemsAsync();
                var lotteries = await App.Database.GetLotteryGameItemsAsync();
                var scratchers = await App.Database.GetScratcherCardItemsAsync();
                var customGames = await App.Database.GetCustomGameItemsAsync();

                var ldate =ToDatePicker.Date;
                // Writes the chosen to-date back to the picker as 23:59:59 of the same day.
                ToDatePicker.Date = new DateTime(ldate.Year, ldate.Month, ldate.Day , 23, 59, 59);


                var fromDate = FromDatePicker.Date;
                // Gives the inclusive end of the chosen day: a to-date of day D becomes D at
                // 23:59:59.9999999, so records from late that day are kept.
                var toDate = ToDatePicker.Date.Date.AddDays(1).AddTicks(-1);

                // Bounds are inclusive at both ends. Lottery games are matched on two fields:
                // UnmodifiedScanDate against the start and ScanDate against the end.
                theHands = theHands.Where(h => h.Date >= fromDate && h.Date <= toDate).ToList();
                theExpenses = theExpenses.Where(ex => ex.Date >= fromDate && ex.Date <= toDate).ToList();
                lotteries = lotteries.Where(l => l.UnmodifiedScanDate >= fromDate && l.ScanDate <= toDate).ToList();
                scratchers = scratchers.Where(sc => sc.DatePlayed >= fromDate && sc.DatePlayed <= toDate).ToList();
                customGames = customGames.Where(cg => cg.Date >= fromDate && cg.Date <= toDate).ToList();

                double totalLotteryAmount = lotteries.Sum(l => l.AmountPlayed);
                // Only winnings above 1 count: a win of 1.00 or 0.50 adds nothing, while 1.01 is
                // added. The same threshold applies to all four game types.
                double totalLotteryWonAmount = lotteries.Where(l => l.UnmodifiedAmountWon > 1).Sum(l => l.UnmodifiedAmountWon);

                double totalScratcherAmount = scratchers.Sum(l => l.Amount);
                double totalScratcherWonAmount = scratchers.Where(l => l.AmountWon > 1).Sum(l => l.AmountWon);

                double totalPokerAmount = theHands.Sum(l => l.Amount);
                double totalPokerWonAmount = theHands.Where(l => l.AmountWon > 1).Sum(l => l.AmountWon);

                double totalCustomGamesAmount = customGames.Sum(l => l.AmountPlayed);
                double totalCustomGamesWonAmount = customGames.Where(l => l.UnmodifiedAmountWon > 1).Sum(l => l.UnmodifiedAmountWon);

                // The played and won totals cover the four game types only. Expenses are shown
                // separately and are never subtracted.
                double totalAmount = totalLotteryAmount + totalScratcherAmount + totalPokerAmount + totalCustomGamesAmount;
                double totalWonAmount = totalLotteryWonAmount + totalScratcherWonAmount + totalPokerWonAmount + totalCustomGamesWonAmount;

                // Formatted with two decimals, e.g. 12.5 becomes "12.50".
                TotalExpensesAmountLabel.Text = theExpenses.Sum(e => e.Amount).ToString("0.00");
                ExpensesView.ItemsSource = theExpenses;

                TotalAmountLabel.Text = totalAmount.ToString("0.00");
                TotalWonAmountLabel.Text = totalWonAmount.ToString("0.00");

                // Cleared on every run; the summary rows below go into a new list instead.
                Bets.Clear();

                if (theHands != null)
                {
                    // Real sums are shown when any of the five filtered lists has a record;
                    // otherwise every row is zero.
                    if (theHands.Any() || theExpenses.Any() || lotteries.Any() || scratchers.Any() || customGames.Any())
                    {
                        // Each amount is rounded to two decimals using Math.Round's default
                        // midpoint-to-even rule.
                        BetItem bs1 = new BetItem()
                        {
                            Amount = Math.Round(totalPokerAmount, 2),
                            Won = Math.Round(totalPokerWonAmount, 2),
                            GameType = "Poker",
                            GameTypeVisible = true
                        };

                        BetItem bs2 = new BetItem()
                        {
                            Amount = Math.Round(totalLotteryAmount, 2),
                            Won = Math.Round(totalLotteryWonAmount, 2),
                            GameType = "Lottery",
                            GameTypeVisible = true
                        };

                        BetItem bs3 = new BetItem()
                        {
                            Amount = Math.Round(totalScratcherAmount, 2),
                            Won = Math.Round(totalScratcherWonAmount, 2),
                            GameType = "Scratchers",
                            GameTypeVisible = true
                        };

                        BetItem bs4 = new BetItem()
                        {
                            Amount = Math.Round(totalCustomGamesAmount, 2),
                            Won = Math.Round(totalCustomGamesWonAmount, 2),
                            GameType = "Custom Games",
                            GameTypeVisible = true
                        };

                        // Expenses have no winnings, so Won is fixed at 0, and this row is not
                        // included in the Total row that follows.
                        BetItem bs5 = new BetItem()
                        {
                            Amount = Math.Round((double)theExpenses.Sum(e => e.Amount), 2),
                            Won = 0,
                            GameType = "Expenses",
                            GameTypeVisible = true
                        };

                        BetItem bs6 = new BetItem()
                        {
                            Amount = Math.Round(totalAmount, 2),
                            Won = Math.Round(totalWonAmount, 2),
                            GameType = "Total",
                            GameTypeVisible = true
                        };

                        this.BetSummaryListView.ItemsSource = new List<BetItem> { bs1, bs2, bs3, bs4, bs5, bs6 };
                    }

                    else
                    {
                        // With nothing in range the same six rows still appear, all zero, so the
                        // summary keeps its layout.
                        BetItem bs1 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Poker",
                            GameTypeVisible = true
                        };

                        BetItem bs2 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Lottery",
                            GameTypeVisible = true
                        };

                        BetItem bs3 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Scratchers",
                            GameTypeVisible = true
                        };

                        BetItem bs4 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Custom Games",
                            GameTypeVisible = true
                        };

                        BetItem bs5 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Expenses",
                            GameTypeVisible = true
                        };

                        BetItem bs6 = new BetItem()
                        {
                            Amount = 0.00,
                            Won = 0.00,
                            GameType = "Total",
                            GameTypeVisible = true
                        };

                        this.BetSummaryListView.ItemsSource = new List<BetItem> { bs1, bs2, bs3, bs4, bs5, bs6 };
                    }
                }
            }

            catch (Exception ex)
            {
                // A failure is caught and dropped without an alert, so the labels and lists keep
                // whatever the previous run displayed.
                var msg = ex.Message;
            }
        }
    }
}
