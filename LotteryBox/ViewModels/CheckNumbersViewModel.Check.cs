using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LotteryBox.Agents.CloudKit;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    /// <summary>
    /// The numbers typed on the check pages, and the checks: the typed numbers against the latest stored draw,
    /// the plays of the bet bucket against it (auto-check), and keeping the typed numbers as a play.
    /// </summary>
    internal partial class CheckNumbersViewModel
    {
        /// <summary>The stored draws of the game, as the checks of the draw-date picker read them</summary>
        internal class GameHistory
        {
            /// <summary>
            /// Replaced as a whole by CheckAgainst with the one draw checked. The Fantasy 5 check
            /// reads only the entries whose date equals the current draw date.
            /// </summary>
            public List<HistoryItem> Draws { get; set; } = new List<HistoryItem>();
        }

        public string Ball1N { get; set; }
        public string Ball2N { get; set; }
        public string Ball3N { get; set; }
        public string Ball4N { get; set; }
        public string Ball5N { get; set; }
        public string Ball6N { get; set; }
        public string MegaB { get; set; }
        public string MegaBN { get; set; }
        public Color MegaBC { get; set; }
        public string PowerB { get; set; }
        public string PowerPlayN { get; set; }
        public string EuroBall1 { get; set; }
        public string EuroBall2 { get; set; }
        public string RaceTime { get; set; }

        /// <summary>
        /// The SelectedDataType and RaceTimeSelectedDataType setters rebuild the own line only when
        /// this is a PurchaseItem or a HistoryItem.
        /// </summary>
        public object Item { get; set; }

        /// <summary>The game checked: the purchase item the page was opened with</summary>
        string GameName => _SelectedGame?.GameName ?? Constants.cPowerballName;

        /// <summary>The checked numbers: the balls, then '#' and the number of the pool (play) they belong to</summary>
        string PoolNumbers { get; set; } = string.Empty;
        /// <summary>The balls of the checked numbers, without the pool</summary>
        string PoolBalls => PoolNumbers.Split('#')[0];

        GameHistory DrawHistory { get; } = new GameHistory();

        string _WinningNumbers;
        public string WinningNumbers { get => _WinningNumbers; set => SetProperty(ref _WinningNumbers, value); }

        public ICommand CheckCommand => new Command(Check);
        public ICommand AutoCheckCommand => new Command(AutoCheck);
        public ICommand PlaceInBetBucketCommand => new Command(() => KeepPlay(true));
        public ICommand KeepFavoriteCommand => new Command(() => KeepPlay(false));

        /// <summary>Powerball: 5 balls from 1 to 69 and a Powerball from 1 to 26 (the 5+1 rule: with a Power Play), and its prizes</summary>
        public static GameRule PowerballRule() => new GameRule
        {
            GameType = 0, MainBallMin = 1, MainBallMax = 69, PowerballBallMax = 26, MegaBallName = Constants.cPowerballName,
            NumberOfBalls = 6, Length = 6, HasMegaBall = true, MinimumNumberOfBallsToMatch = 1,
            CheckPossiblyText = "Your numbers are checked against the latest stored Powerball draw",
            PoolIds = new Dictionary<int, string> { [0] = ConfigureApplication.LotteryItemPoolId },
            Prizes = new Dictionary<string, string>
            {
                ["5+1"] = AppResources.Jackpot, ["5"] = "$1,000,000", ["4+1"] = "$50,000", ["4"] = "$100", ["3+1"] = "$100",
                ["3"] = "$7", ["2+1"] = "$7", ["1+1"] = "$4", ["0+1"] = "$4",
            },
        };

        /// <summary>
        /// Runs last in the GameRule setter, so the single purchase item gets the rule's game type
        /// and the draw date held at that moment.
        /// </summary>
        void SetGameBag()
        {
            _GameBag = new ObservableRangeCollection<PurchaseItem>();
            _GameBag.Add(new PurchaseItem { GameName = GameName, GameType = _GameRule.GameType, DrawDate = _DrawDate });
        }

        /// <summary>
        /// The matching compares numbers as strings, so balls are brought to one form: "07" becomes
        /// "7". int.Parse throws FormatException on empty or non-digit text and OverflowException
        /// past the int range.
        /// </summary>
        string Typed(string ball) => int.Parse(ball).ToString();

        /// <summary>The typed numbers as a play of the game; null (and an alert) when the game's rule finds a mistake</summary>
        HistoryItem TypedPlay()
        {
            var play = new HistoryItem
            {
                GameType = _GameRule.GameType, BallNumber1 = Ball1N, BallNumber2 = Ball2N, BallNumber3 = Ball3N, BallNumber4 = Ball4N,
                BallNumber5 = Ball5N, MegaBallNumber = MegaB, PowerPlayNumber = PowerPlayN,
            };
            play.Validate(_GameRule);
            // Only the first message across all fields is shown, in the order the Errors
            // dictionary yields them.
            var error = play.Errors.Values.SelectMany(e => e).FirstOrDefault();
            if (error == null)
                return play;

            // The alert is not awaited. The null return lets callers stop before any lookup or
            // save.
            Page.DisplayAlert(AppResources.CheckNumbers, error.Message, "OK");
            return null;
        }

        async void Check()
        {
            var play = TypedPlay();
            if (play == null)
                return;

            // Awaited so the stored draws are refreshed before they are read below.
            await new CloudKitPowerballPastResultAgent().Get(false);
            var draw = (await App.Database.GetPowerballDraws()).FirstOrDefault();
            if (draw == null)
            {
                NullRecordMessage = $"{AppResources.NoMatchingRecords}: no {GameName} draw is stored yet";
                return;
            }

            // The values are joined with single spaces and there are exactly six, because
            // CheckAgainst splits on one space and reads six positions. Example:
            // "05","12","33","41","60","07" gives "5 12 33 41 60 7".
            var numbers = string.Join(" ", new[] { Ball1N, Ball2N, Ball3N, Ball4N, Ball5N, MegaB }.Select(Typed));
            CheckAgainst(draw, new[] { numbers });
            // CheckAgainst clears the own line first, so it is non-null only when this play won.
            NullRecordMessage = _OwnCombinationLineItem == null ? $"{numbers}: no prize" : $"{numbers}: {_OwnCombinationLineItem.AmountWon}";

            // Saved on every completed check, with AmountWon null when nothing was won.
            await App.Database.SavePoolHistoryAsync(new PoolHistory
            {
                PoolHistoryName = $"{GameName} {numbers}", GameType = _GameRule.GameType, DrawDate = _DrawDate,
                AmountWon = _OwnCombinationLineItem?.AmountWon, CheckDate = DateTime.Now,
            });
        }

        /// <summary>Checks each play of the bet bucket against the latest stored draw; the winning plays are listed</summary>
        async void AutoCheck()
        {
            await new CloudKitPowerballPastResultAgent().Get(false);
            var draw = (await App.Database.GetPowerballDraws()).FirstOrDefault();
            var plays = await App.Database.GetLotteryItemsAsync(_GameRule.GameType, true);
            if (draw == null)
            {
                NullRecordMessage = $"{AppResources.NoMatchingRecords}: no {GameName} draw is stored yet";
                return;
            }

            // Each play becomes "Ball1 ... Ball5 MegaBall1". A field that is empty or holds a
            // space shifts positions when CheckAgainst splits it.
            CheckAgainst(draw, plays.Select(p => string.Join(" ", p.Ball1, p.Ball2, p.Ball3, p.Ball4, p.Ball5, p.MegaBall1)).ToArray());
            NullRecordMessage = $"{_MatchingNumbersLineItemBag.Count} of {plays.Count} plays won";
        }

        /// <summary>Checks the plays (each "balls and mega ball") against the draw, each as its own pool</summary>
        void CheckAgainst(CloudKitPowerballPastResult draw, string[] plays)
        {
            // Cleared before the loop so the lines, the own line and the summary of an earlier
            // check never carry over.
            MatchingNumbersLineItemBag = new System.Collections.ObjectModel.ObservableCollection<HistoryItem>();
            OwnCombinationLineItem = null;
            MatchingLineItem = null;
            // A draw with no date shows as default(DateTime).
            DrawDate = draw.DrawDate ?? default;
            WinningNumbers = $"Draw of {_DrawDate:d}: {draw.Ball1} {draw.Ball2} {draw.Ball3} {draw.Ball4} {draw.Ball5} PB {draw.Powerball}";
            DrawHistory.Draws = new List<HistoryItem> { new HistoryItem { DrawDate = _DrawDate, Ball1Number = $"{draw.Ball1}", Ball2Number = $"{draw.Ball2}",
                Ball3Number = $"{draw.Ball3}", Ball4Number = $"{draw.Ball4}", Ball5Number = $"{draw.Ball5}", MegaBall = $"{draw.Powerball}" } };

            // Maps each play's index to its text. The pool number after '#' looks this map up, so
            // each winning line's PoolId is the play text. Example: two plays give {0: "1 2 3 4 5
            // 6", 1: "7 8 9 10 11 12"}. This replaces the rule's pool ids.
            _PoolIds = plays.Select((p, i) => (p, i)).ToDictionary(x => x.i, x => x.p);
            foreach (var (play, pool) in plays.Select((p, i) => (p, i)))
            {
                // Fewer than six values throws IndexOutOfRangeException.
                var balls = play.Split(' ');
                Ball1N = balls[0]; Ball2N = balls[1]; Ball3N = balls[2]; Ball4N = balls[3]; Ball5N = balls[4]; MegaB = balls[5];
                // Example: "1 2 3 4 5 6#0" for the first play; PoolBalls then gives "1 2 3 4 5 6".
                PoolNumbers = $"{play}#{pool}";
                AddToMatchingNumbers_5PlusMega($"{draw.Ball1}", $"{draw.Ball2}", $"{draw.Ball3}", $"{draw.Ball4}", $"{draw.Ball5}", $"{draw.Powerball}", string.Empty);
            }
        }

        /// <summary>Keeps the typed numbers as a play: in the bet bucket, or as a favorite</summary>
        async void KeepPlay(bool inBetBucket)
        {
            var play = TypedPlay();
            if (play == null)
                return;

            var balls = new[] { Ball1N, Ball2N, Ball3N, Ball4N, Ball5N, MegaB }.Select(Typed).ToArray();
            // A Powerball play has five balls and one mega ball, so Ball6 and MegaBall2 stay
            // empty.
            await App.Database.SaveLotteryItemAsync(new LotteryItem
            {
                Ball1 = balls[0], Ball2 = balls[1], Ball3 = balls[2], Ball4 = balls[3], Ball5 = balls[4], Ball6 = "", MegaBall1 = balls[5], MegaBall2 = "",
                TicketType = 1, IsInBetBucket = inBetBucket, TicketDate = DateTime.Now, GameRuleType = _GameRule.GameType, GameType = _GameRule.GameType, GameName = GameName,
            });
            NullRecordMessage = $"{string.Join(" ", balls)}: " + (inBetBucket ? "placed in the bet bucket" : "kept as a favorite");
        }
    }
}
