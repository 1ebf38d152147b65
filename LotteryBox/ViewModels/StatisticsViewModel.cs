/*
 * Backs a statistics screen for lottery draws. It reads stored purchases for five games from the
 * platform store, turns them into HistoryItem records, and builds whichever report the selected
 * report type names. The constructor starts loading in the background; when loading ends it sets
 * the default report and data type names and fills the ball-type options for the current game. The
 * SelectedProviderChanged command reloads the draws and dispatches to the frequency, hot-and-cold,
 * sum or product builder, each of which reads App.GameType to decide which game's draws to use.
 * Report and data type selections are held as enum member name strings.
 */
using LotteryBox.Contracts;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class StatisticsViewModel : ViewModelBase
    {
        #region Private Fields
        /// <summary>
        /// Chart points for the sum and product reports. Both builders clear this collection first
        /// and then, for MegaMillions, swap in a new one through DataPointBag, which is the only
        /// collection here with a public getter.
        /// </summary>
        private ObservableCollection<DataPoint> _DataPointBag = new ObservableCollection<DataPoint>();
        private ObservableCollection<string> _DateModelBag = new ObservableCollection<string>();
        /// <summary>
        /// Ball type names for the picker, taken from GameTypes enum names and filled only when the
        /// game is PowerBall or MegaMillions.
        /// </summary>
        private ObservableCollection<string> _BallOptionsBag = new ObservableCollection<string>();

        /// <summary>
        /// Holds an enum member name. OnSelectedProviderChanged matches it against
        /// nameof(ReportType members), so any other text, or null, builds no report.
        /// </summary>
        private string _SelectedReportType;
        /// <summary>
        /// Compared with the exact text "NumberFrequency"; any other value, including null, sends
        /// the frequency report down the multiplier table path.
        /// </summary>
        private string _SelectedDataType;

        private bool _HasBallTypePicker;
        private string _LoadingText;

        /// <summary>
        /// Statistics service from the constructor, called only by BuildFrequencyTable to fill the
        /// DataTable it is given.
        /// </summary>
        private IStatistics _IStatistics;
        #endregion

        #region Public Properties
        /// <summary>
        /// Set through SetProperty; BuildHotAndColdTable writes the backing field directly,
        /// bypassing this setter.
        /// </summary>
        public string LoadingText { get => _LoadingText; set => SetProperty(ref _LoadingText, value); }
        /// <summary>
        /// These properties are write-only. The setters go through SetProperty, while code inside
        /// this class reads the backing fields directly.
        /// </summary>
        public bool HasBallTypePicker { set => SetProperty(ref _HasBallTypePicker, value); }
        public string SelectedDataType { set => SetProperty(ref _SelectedDataType, value); }
        public string SelectedReportType { set => SetProperty(ref _SelectedReportType, value); }

        public ObservableCollection<DataPoint> DataPointBag { get => _DataPointBag; set => SetProperty(ref _DataPointBag, value); }
        public ObservableCollection<string> DateModelBag { set => SetProperty(ref _DateModelBag, value); }
        public ObservableCollection<string> BallOptionsBag { set => SetProperty(ref _BallOptionsBag, value); }
        #endregion

        #region Constructors
        /// <summary>
        /// Returns without waiting for the load. LoadData runs on a pool thread and finishes by
        /// setting the default selections.
        /// </summary>
        public StatisticsViewModel(IStatistics statistics)
        {
            // The lambda returns as soon as LoadData reaches its first incomplete await, because
            // LoadData is async void.
            Task.Run(() => LoadData());
            _IStatistics = statistics;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Created on first read of SelectedProviderChanged, then reused for every later read.
        /// </summary>
        private ICommand pickerCommand;
        public ICommand SelectedProviderChanged => pickerCommand ?? (pickerCommand = new Command(OnSelectedProviderChanged));
        #endregion

        #region Methods
        /// <summary>
        /// Load all drawings and dates from the database
        /// </summary>
        private async void LoadData()
        {
            // The store is opened and read before the try, so only the conversion below is covered
            // by its catch.
            var database = await PlatformStore.Create();

            var draws = new List<HistoryItem>();
            var drawsByGame = await database.LoadData();

            try
            {
                // Keys 1 to 5 select the games in the fixed order Cash4Life, PowerBall,
                // MegaMillions, Fantasy5, NorthCarolinaCash5. All five copies are made before any
                // item is converted, so a failed lookup leaves draws empty.
                var c4dp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[1]);
                var pbdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[2]);
                var mmdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[3]);
                var cafdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[4]);
                var ncc5dp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[5]);

                // Each purchase becomes a HistoryItem with TicketNo turned into text. LotteryType
                // comes from the key of the list the purchase was read from, not from the purchase
                // itself.
                foreach (var item in c4dp)
                    draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.Cash4Life, Multiplier = item.Multiplier, Provider = item.Provider });
                foreach (var item in pbdp)
                    draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.PowerBall, Multiplier = item.Multiplier, Provider = item.Provider });
                foreach (var item in mmdp)
                    draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.MegaMillions, Multiplier = item.Multiplier, Provider = item.Provider });
                foreach (var item in cafdp)
                    draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.Fantasy5, Multiplier = item.Multiplier, Provider = item.Provider });
                foreach (var item in ncc5dp)
                    draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.NorthCarolinaCash5, Multiplier = item.Multiplier, Provider = item.Provider });
            }
            catch (Exception ex)
            {
                // The error is reported and the "LoadData" status is flagged false. The finally
                // block still sets the defaults afterwards.
                BaseContentPage.HandleException(ex);
                App.UpdateStatusMessage("LoadData", false);
            }
            finally
            {
                // update the lists
                SelectedReportType = Enum.GetName(typeof(Enums.ReportType), Enums.ReportType.FrequencyReport);
                // Enum.GetName yields "NumberFrequency" here and "FrequencyReport" above. These
                // are exactly the strings the command's switch and BuildFrequencyTable's test look
                // for, so the first command run builds the number frequency table.
                SelectedDataType = Enum.GetName(typeof(Enums.FrequencyDataType), Enums.FrequencyDataType.NumberFrequency);

                // set defaults
                await DefaultReports();
            }
        }

        /// <summary>
        /// Adds options without clearing them first. Game types other than PowerBall and
        /// MegaMillions leave both the list and HasBallTypePicker untouched.
        /// </summary>
        private async Task DefaultReports()
        {
            switch (App.GameType)
            {
                case Enums.GameTypes.PowerBall:
                    _BallOptionsBag.Add(Enums.GameTypes.PowerBall.ToString());
                    _BallOptionsBag.Add(Enums.GameTypes.DoublePlay.ToString());
                    _BallOptionsBag.Add(Enums.GameTypes.PowerPlay.ToString());
                    HasBallTypePicker = true;
                    break;
                case Enums.GameTypes.MegaMillions:
                    _BallOptionsBag.Add(Enums.GameTypes.MegaMillions.ToString());
                    _BallOptionsBag.Add(Enums.GameTypes.MegaPlay.ToString());
                    HasBallTypePicker = true;
                    break;
            }
        }

        /// <summary>
        /// Two different tables must be built for the frequency report, one for the numbers frequency, one for the powerball/megaball/fb/powerplay frequency
        /// </summary>
        private async Task BuildFrequencyTable(DataTable dt, List<HistoryItem> draws)
        {
            try
            {
                // start by populating the ball options
                _BallOptionsBag.Clear();
                // Because the list is cleared above, repeated report runs do not stack duplicates.
                // For PowerBall it ends with three entries, and for MegaMillions with two.
                switch (App.GameType)
                {
                    case Enums.GameTypes.PowerBall:
                        _BallOptionsBag.Add(Enums.GameTypes.PowerBall.ToString());
                        _BallOptionsBag.Add(Enums.GameTypes.DoublePlay.ToString());
                        _BallOptionsBag.Add(Enums.GameTypes.PowerPlay.ToString());
                        HasBallTypePicker = true;
                        break;
                    case Enums.GameTypes.MegaMillions:
                        _BallOptionsBag.Add(Enums.GameTypes.MegaMillions.ToString());
                        _BallOptionsBag.Add(Enums.GameTypes.MegaPlay.ToString());
                        HasBallTypePicker = true;
                        break;
                }

                // change the view depending on the data type that was selected
                if (_SelectedDataType == "NumberFrequency")
                {
                    // The caller passes a fresh, empty DataTable, and the service fills it from
                    // all draws, not only those of the current game.
                    await _IStatistics.BuildNumberFrequencyTable(dt, draws);
                }
                else
                {
                    await _IStatistics.BuildMultiplierFrequencyTable(dt, draws);
                }
            }
            catch (Exception ex)
            {
                // Errors from the service stop here, so the command that called this method
                // finishes normally.
                BaseContentPage.HandleException(ex);
            }
        }

        /// <summary>
        /// Build the report based off of the parameters that were selected in the user interface on the frequency report tab
        /// </summary>
        private async void OnSelectedProviderChanged()
        {
            try
            {
                // Every command run reloads all purchases from the store instead of reusing the
                // list built by LoadData.
                var database = await PlatformStore.Create();

                var draws = new List<HistoryItem>();
                var drawsByGame = await database.LoadData();

                // The inner catch lets the switch below still run. When a lookup fails, the switch
                // works with an empty draws list.
                try
                {
                    var c4dp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[1]);
                    var pbdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[2]);
                    var mmdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[3]);
                    var cafdp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[4]);
                    var ncc5dp = new ObservableCollection<Data.Models.Purchase>(drawsByGame[5]);

                    foreach (var item in c4dp)
                        draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.Cash4Life, Multiplier = item.Multiplier, Provider = item.Provider });
                    foreach (var item in pbdp)
                        draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.PowerBall, Multiplier = item.Multiplier, Provider = item.Provider });
                    foreach (var item in mmdp)
                        draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.MegaMillions, Multiplier = item.Multiplier, Provider = item.Provider });
                    foreach (var item in cafdp)
                        draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.Fantasy5, Multiplier = item.Multiplier, Provider = item.Provider });
                    foreach (var item in ncc5dp)
                        draws.Add(new HistoryItem { Color = item.Color, Jackpot = item.Jackpot, JackpotNumber = item.JackpotNumber, Numbers = item.Numbers, PowerBall = item.PowerBall, TicketNumber = item.TicketNo.ToString(), WinningDate = item.DrawDate, LotteryType = Enums.GameTypes.NorthCarolinaCash5, Multiplier = item.Multiplier, Provider = item.Provider });
                }
                catch (Exception ex)
                {
                    BaseContentPage.HandleException(ex);
                    App.UpdateStatusMessage("LoadData", false);
                }

                // determine how to create the report
                switch (_SelectedReportType)
                {
                    // The case labels are compile-time enum names and must match the strings
                    // stored in _SelectedReportType. A value with no matching case does nothing
                    // and raises no error.
                    case nameof(Enums.ReportType.FrequencyReport):
                        await BuildFrequencyTable(new DataTable(), draws);
                        break;
                    case nameof(Enums.ReportType.HotColdReport):
                        await BuildHotAndColdTable(new DataTable(), draws);
                        break;
                    case nameof(Enums.ReportType.SumReport):
                        await BuildSumTable(draws);
                        break;
                    case nameof(Enums.ReportType.ProductReport):
                        await BuildProductTable(draws);
                        break;
                }
            }
            catch (Exception ex)
            {
                BaseContentPage.HandleException(ex);
            }
        }

        /// <summary>
        /// Build the hot and cold grid based on the rows in the statistics table
        /// </summary>
        private async Task BuildHotAndColdTable(DataTable dt, List<HistoryItem> draws)
        {
            // clear the grid out before we restart populating it
            _DataPointBag.Clear();

            try
            {
                // Written to the field directly, so no SetProperty call is made for this change.
                _LoadingText = "Building hot and cold table";

                // determine which config to use based on game type
                if (App.GameType == Enums.GameTypes.MegaMillions)
                {
                    var numbersList = new List<string>();

                    // build a list containing just the numbers from the History table
                    foreach (var p in draws)
                    {
                        // LotteryType here came from dictionary key 3 during loading.
                        if (p.LotteryType == Enums.GameTypes.MegaMillions)
                            numbersList.Add(p.Numbers);
                    }

                    var frequency = string.Empty;

                    // Counting runs on a pool thread. An exception inside it is rethrown at the
                    // await and caught below.
                    await Task.Factory.StartNew(() =>
                    {
                        // Passing true orders the numbers from most to least often drawn.
                        frequency = BuildFrequency(numbersList, true);
                    });
                }
            }
            catch (Exception ex)
            {
                BaseContentPage.HandleException(ex);
            }
        }

        /// <summary>
        /// Create the datasource for the line chart which shows the sum of numbers drawn for each date from the start until now
        /// </summary>
        private async Task BuildSumTable(List<HistoryItem> draws)
        {
            // clear the chart out before we restart populating it
            _DataPointBag.Clear();

            try
            {
                // Sums only the main Numbers text, so the PowerBall field is left out. For "5 12
                // 23 34 45" the pieces parse to 5, 12, 23, 34 and 45, giving a YValue of 119.
                // int.Parse throws on any piece that is not an integer, including an empty one,
                // and Convert.ToDateTime parses DateString with the current culture. The new
                // collection enumerates the query inside the task, so any parse error is rethrown
                // at the await and caught below, leaving the chart points cleared.
                await Task.Factory.StartNew(() =>
                {
                    // determine which config to use based on game type
                    if (App.GameType == Enums.GameTypes.MegaMillions)
                    {
                        // don't include the megaball in the sum report
                        DataPointBag = new ObservableCollection<DataPoint>(
                            draws
                                 .Where(n => n.LotteryType == Enums.GameTypes.MegaMillions)
                                 .Select(y => new DataPoint
                                 {
                                     YValue = y.Numbers.StripDashes(API.Constants.LiteralConstants.whiteSpace).StripSpaces().Trim().Split(' ').Select(int.Parse).Sum(),
                                     Date = Convert.ToDateTime(y.DateString),
                                     Color = Color.FromHex("#4B4E4F")
                                 }));
                    }
                });
            }
            catch (Exception ex)
            {
                // The chart stays empty after a failure because the clear above has already run.
                BaseContentPage.HandleException(ex);
            }
        }

        /// <summary>
        /// Create the datasource for the dash chart which shows the product of numbers drawn
        /// </summary>
        private async Task BuildProductTable(List<HistoryItem> draws)
        {
            try
            {
                // clear the chart out before we restart populating it
                _DataPointBag.Clear();

                // Same pipeline as the sum report, but the parsed numbers are combined with the
                // Multiply helper. For "1 2 3 4 5" the product is 120, and again only Numbers is
                // used, not the PowerBall field. Unlike in BuildSumTable, the clear above sits
                // inside the try.
                await Task.Factory.StartNew(() => 
                {
                    // determine which config to use based on game type
                    if (App.GameType == Enums.GameTypes.MegaMillions)
                    {
                        // don't include the megaball in the product report
                        DataPointBag = new ObservableCollection<DataPoint>(
                            draws
                                 .Where(n => n.LotteryType == Enums.GameTypes.MegaMillions)
                                 .Select(y => new DataPoint
                                 {
                                     YValue = y.Numbers.StripDashes(API.Constants.LiteralConstants.whiteSpace).StripSpaces().Trim().Split(' ').Select(int.Parse).Multiply(),
                                     Date = Convert.ToDateTime(y.DateString),
                                     Color = Color.FromHex("#4B4E4F")
                                 }));
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors from parsing or from the helper end here, leaving DataPointBag cleared.
                BaseContentPage.HandleException(ex);
            }
        }

        /// <summary>The numbers of the draws ("5 12 23 34 45") by how often they were drawn, hottest first (coldest first when not hot)</summary>
        private string BuildFrequency(List<string> numbersList, bool hot)
        {
            // Splits each entry on spaces, dropping empty pieces, and groups by the text itself,
            // so "05" and "5" are counted separately. GroupBy keeps groups in the order their keys
            // first appear.
            var counts = numbersList.SelectMany(n => n.Split(' ', StringSplitOptions.RemoveEmptyEntries)).GroupBy(n => n)
                .Select(g => (Number: g.Key, Count: g.Count()));
            // Both orderings are stable, so tied counts keep first-appearance order. For "5 12 23"
            // and "5 12 40" with hot set, the order is 5, 12, 23, 40.
            counts = hot ? counts.OrderByDescending(c => c.Count) : counts.OrderBy(c => c.Count);
            // For the example above this returns "5: 2, 12: 2, 23: 1, 40: 1". An empty list gives
            // an empty string.
            return string.Join(", ", counts.Select(c => $"{c.Number}: {c.Count}"));
        }
        #endregion
    }
}
