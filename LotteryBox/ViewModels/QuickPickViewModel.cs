/*
 * Generates random lottery lines for the selected game and keeps both the list of generated lines
 * and the line being entered by hand in bindable properties. GenerateCommand reads the game rule
 * for SelectedDataType and passes it to either the Daily Derby generator or the main-plus-extra
 * generator. Every generator runs on a worker task, counts an instant-pick use and draws its
 * numbers, most of them through GenerateRandomNumber, which avoids repeats within one pool. It
 * then queues OuterBallCollection and SetQuickPick on the main thread, and SetQuickPick appends
 * the new line to QuickPickItemBag. The AddToWinningNumbers methods rebuild
 * OuterWinningBallCollectionBag from the balls picked by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LotteryBox.Models;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.IContracts;
using System.Runtime.CompilerServices;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class QuickPickViewModel : ViewModelBase, IQuickPickViewModel
    {
        #region Fields

        /// <summary>
        /// Balls of the line being picked by hand. The constructor leaves it null, so it must be
        /// assigned through BallCollectionBag before OuterBallCollection, SetQuickPick with billing
        /// active, or any AddToWinningNumbers call runs.
        /// </summary>
        private ObservableCollection<Item> _BallCollectionBag = null;
        /// <summary>
        /// Every shown method that writes this bag clears it first and adds one WinningLineItem, so
        /// it holds at most one line. It must also be assigned through its property before use.
        /// </summary>
        private ObservableCollection<WinningLineItem> _OuterWinningBallCollectionBag = null;

        /// <summary>
        /// Generated lines. Each new item takes a LineNumber one above the current maximum, so
        /// numbers stay unique even after items are removed.
        /// </summary>
        private ObservableRangeCollection<QuickPickItem> _QuickPickItemBag;
        private WinningLineItem _CurrentLineItem;


        private bool _HasQuickPickData;
        private bool _IsQuickPickMessageVisible;
        private int _Counter;
        private IGameItemDetail _SelectedGameItemDetail;
        private string _SelectedDataType;
        private string _SelectedDataTypeCustomRange;



        private Dictionary<int, string> _PoolIds = new Dictionary<int, string>();

        private List<string> _PickerItemBag = new List<string>();
        private bool _IsNotGenerating;
        private List<string> _PickerItemBagCustomRange = new List<string>();

        private string _CustomRangePickerTitle;
        private bool _HasCustomRange;
        private bool _IsControlVisible;
        private string _PlusText = string.Empty;
        private int _CombinationCount;
        private bool _CanRunSoundEffect;
        #endregion

        #region Properties

        public Command GenerateCommand { set; get; }

        public bool CanRunSoundEffect
        {
            get { return _CanRunSoundEffect; }
            set { _CanRunSoundEffect = value; OnPropertyChanged(); }
        }

        public string PlusText
        {
            get { return _PlusText; }
            set { _PlusText = value; OnPropertyChanged(); }
        }

        public int CombinationCount
        {
            get { return _CombinationCount; }
            set { _CombinationCount = value; OnPropertyChanged(); }
        }

        public bool HasCustomRange
        {
            get { return _HasCustomRange; }
            set { _HasCustomRange = value; OnPropertyChanged(); }
        }

        public bool IsControlVisible
        {
            get { return _IsControlVisible; }
            set { _IsControlVisible = value; OnPropertyChanged(); }
        }

        public List<string> PickerItemBagCustomRange
        {
            get { return _PickerItemBagCustomRange; }
            set { _PickerItemBagCustomRange = value; OnPropertyChanged(); }
        }

        public List<string> PickerItemBag
        {
            get { return _PickerItemBag; }
            set { _PickerItemBag = value; OnPropertyChanged(); }
        }

        public string SelectedDataType
        {
            get { return _SelectedDataType; }
            set { _SelectedDataType = value; OnPropertyChanged(); }
        }

        public string SelectedDataTypeCustomRange
        {
            get { return _SelectedDataTypeCustomRange; }
            set { _SelectedDataTypeCustomRange = value; OnPropertyChanged(); }
        }

        public string CustomRangePickerTitle
        {
            get { return _CustomRangePickerTitle; }
            set { _CustomRangePickerTitle = value; OnPropertyChanged(); }
        }

        public bool IsQuickPickMessageVisible
        {
            get { return _IsQuickPickMessageVisible; }
            set { _IsQuickPickMessageVisible = value; OnPropertyChanged(); }
        }

        public ObservableCollection<Item> BallCollectionBag
        {
            get { return _BallCollectionBag; }
            set { _BallCollectionBag = value; OnPropertyChanged(); }
        }

        public ObservableCollection<WinningLineItem> OuterWinningBallCollectionBag
        {
            get { return _OuterWinningBallCollectionBag; }
            set { _OuterWinningBallCollectionBag = value; OnPropertyChanged(); }
        }


        public WinningLineItem CurrentLineItem
        {
            get { return _CurrentLineItem; }
            set { _CurrentLineItem = value; OnPropertyChanged(); }
        }

        public int Counter
        {
            get { return _Counter; }
            set { _Counter = value; OnPropertyChanged(); }
        }

        public bool HasQuickPickData
        {
            get { return _HasQuickPickData; }
            set { _HasQuickPickData = value; OnPropertyChanged(); }
        }


        public bool IsNotGenerating
        {
            get { return _IsNotGenerating; }
            set { _IsNotGenerating = value; OnPropertyChanged(); }
        }
        public IGameItemDetail SelectedGameItemDetail
        {
            get { return _SelectedGameItemDetail; }
            set { _SelectedGameItemDetail = value; OnPropertyChanged(); }
        }


        public ObservableRangeCollection<QuickPickItem> QuickPickItemBag
        {
            get { return _QuickPickItemBag; }
            set { _QuickPickItemBag = value; OnPropertyChanged(); }
        }

        public IiOSSound SoundPlayer { get; set; }

        #endregion

        #region Constructor

        public QuickPickViewModel()
        {
            InitializeCommands();
        }



        #endregion

        #region Methods

        private void InitializeCommands()
        {
            // The lambda is async void, so Execute returns at the first await and the rest of the
            // lambda runs later.
            GenerateCommand = new Command(async () =>
            {
                var gameRule = await DataSource.GetGameRuleAsync(SelectedDataType);
                // With no rule for the chosen name, the user only gets a prompt and no line is
                // drawn.
                if (gameRule == null)
                {
                    Message = "Please choose a game";
                    return;
                }

                // Clears an earlier prompt so it does not stay on screen next to a new line.
                Message = null;
                // A Daily Derby line: its horses; else the main balls and the extra balls of the game, each set without repeats
                if (gameRule.MaxItemA > 0)
                    await GenerateForCADailyDerby(gameRule, GameInfoManager.GetGameInfo(gameRule));
                else
                    await GenerateForEuro(gameRule, GameInfoManager.GetGameInfo(gameRule));
            });
        }

        /// <summary>
        /// Picks one line for the selected game. Star games draw main and star pools from the
        /// stored rule; other games take the repeated-draw path below.
        /// </summary>
        public void Generate6Balls(GameRule gameRule, GameInfo gameInfo)
        {
            // Fire-and-forget: the method returns at once, and the caller cannot await the line or
            // its errors.
            Task.Run(async () =>
            {
                // Set from a worker thread, so bindings hear of the change off the main thread.
                this.IsBusy = true;
                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();
                List<int> numberList = new List<int>();


                // SelectedGameItemDetail must be set before this runs, or the worker task fails
                // here.
                if (SelectedGameItemDetail.IsStarGame)
                {
                    #region Star Game

                    var gameInfoDB = await DataSource.GetGameInfo(gameInfo.GameID);

                    var gameRuleDB = await DataSource.GetGameRule(gameInfo.GameID);

                    var recentDrawDate = await DataSource.GetUpcomingDrawDate(gameInfo.GameID);

                    var poolList = await DataSource.GetPoolDrawListByNumberBased(gameInfo.GameID);

                    // The pool sizes come from the first stored rule for the game, not from the
                    // gameRule argument.
                    int mainPoolMaxNumber = gameRuleDB[0].MaxMainPool;
                    int mainPoolBall = gameRuleDB[0].MaxMainPoolBalls;

                    var randomNumber = r;
                    var mainPoolList = new List<int>();
                    var gotExceptions = new Dictionary<int, bool>();

                    // Each pass adds one main number from 1 to mainPoolMaxNumber. Passing
                    // mainPoolList as the exclusion list keeps the main numbers distinct.
                    for (int i = 0; i < mainPoolBall; i++)
                    {
                        var newNumber = GenerateRandomNumber(randomNumber, mainPoolList, mainPoolMaxNumber, 0, gotExceptions);

                        mainPoolList.Add(newNumber);
                        numberList.Add(newNumber);
                    }

                    int starPoolMaxNumber = gameRuleDB[0].MaxSpecialPoolNumber;
                    int starPoolMaximumBalls = gameRuleDB[0].MaxSpecialPoolBalls;

                    var winningBalls = new List<int>();

                    var ctr = 0;
                    // Kept separate from gotExceptions so collision counts from the main pool do
                    // not trigger the fallback walks in the star pool.
                    var starGotExceptions = new Dictionary<int, bool>();

                    for (int i = 0; i < starPoolMaximumBalls; i++)
                    {
                        var newNumber = GenerateRandomNumber(randomNumber, winningBalls, starPoolMaxNumber, ctr, starGotExceptions);

                        winningBalls.Add(newNumber);
                        ctr++;
                    }

                    // Star numbers are shifted past the main range so both pools can share
                    // numberList. With MaxMainPool 50, star 3 is stored as 53.
                    foreach (var item in winningBalls)
                        numberList.Add(item + mainPoolMaxNumber);

                    #endregion
                }
                else
                {
                    #region Normal Game               

                    bool dontAdd;
                    var requiredCoveragePercentage = 8;
                    // Size of the draw range above MaxMainPoolBalls. With MaxMainPoolBalls 6 and
                    // MaxMainPoolBallsSum 100 this is 94.
                    var distinctCoverage = gameRule.MaxMainPoolBallsSum - gameRule.MaxMainPoolBalls;
                    // Integer percentage of that range: 94 * 8 / 100 = 7, so at least 7 distinct
                    // values must be drawn.
                    var requiredPercentageCoverage = distinctCoverage * requiredCoveragePercentage / 100;
                    var blackOutList = new List<int>();

                    // The loop repeats while the last draw was already seen or fewer than
                    // requiredPercentageCoverage distinct values exist. It ends only on a new
                    // value once the target has been reached.
                    do
                    {
                        // Next's upper bound is exclusive, so the +1 makes MaxMainPoolBallsSum
                        // itself a possible result.
                        var num = r.Next(gameRule.MaxMainPoolBalls, gameRule.MaxMainPoolBallsSum + 1);
                        if (!blackOutList.Any(b => b.Equals(num)))
                        {
                            dontAdd = true;
                            blackOutList.Add(num);
                        }
                        else
                        {
                            dontAdd = false;
                        }

                        // Every draw, repeats included, is appended MaxMainPoolBalls times. Seven
                        // rounds with 6 balls give 42 entries.
                        for (int i = gameRule.MaxMainPoolBalls; i > 0; i--) { numberList.Add(num); }

                        // Each round waits two seconds, so seven rounds take at least fourteen
                        // seconds.
                        try { await Task.Delay(2000).ConfigureAwait(false); } catch { }

                    } while (dontAdd == false || blackOutList.Count < requiredPercentageCoverage);

                    #endregion
                }

                // Queued ahead of SetQuickPick's own main-thread work, so the outer bag is rebuilt
                // from BallCollectionBag before the line is stored.
                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);

                // Reset right after the main-thread work is queued, before that work has run.
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Draws the main pool, then the second pool, each without repeats inside its own pool.
        /// </summary>
        public void Generate5Plus1(GameRule gameRule, GameInfo gameInfo)
        {
            Task.Run(async () =>
            {
                this.IsBusy = true;

                var poolList = await DataSource.GetPoolDrawListByNumberBased(SelectedGameItemDetail.GameID);
                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();

                List<int> numberList = new List<int>();
                // Count of main balls; mainMaxBalls is the highest main number, and numbers run
                // from 1 to it.
                var mainBalls = gameRule.MaxMainPoolBalls;
                var mainMaxBalls = gameRule.MaxMainPool;
                var mainWinningBalls = new List<int>();
                var ctr = 0;
                var mainGotExceptions = new Dictionary<int, bool>();

                for (int i = 0; i < mainBalls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, mainWinningBalls, mainMaxBalls, ctr, mainGotExceptions);

                    mainWinningBalls.Add(newNumber);
                    ctr++;
                }

                foreach (var item in mainWinningBalls)
                    numberList.Add(item);

                // Count and highest number of the second pool, taken from the Y5 fields of the
                // rule.
                var y5balls = gameRule.MaxY5Balls;
                var y5MaxBalls = gameRule.MaxY5PoolNumber;
                var y5WinningBalls = new List<int>();
                var ctr1 = 0;
                var y5GotExceptions = new Dictionary<int, bool>();

                for (int i = 0; i < y5balls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, y5WinningBalls, y5MaxBalls, ctr1, y5GotExceptions);

                    y5WinningBalls.Add(newNumber);
                    ctr1++;
                }

                foreach (var item in y5WinningBalls)
                    numberList.Add(item + gameRule.MaxMainPool);

                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Same draw as Generate5Plus1; the ball counts come from the rule, so four and one are not
        /// fixed here.
        /// </summary>
        public void Generate4Plus1(GameRule gameRule, GameInfo gameInfo)
        {
            Task.Run(async () =>
            {
                this.IsBusy = true;

                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();

                List<int> numberList = new List<int>();

                var poolList = await DataSource.GetPoolDrawListByNumberBased(SelectedGameItemDetail.GameID);

                var mainBalls = gameRule.MaxMainPoolBalls;
                var mainMaxBalls = gameRule.MaxMainPool;
                var mainWinningBalls = new List<int>();
                var ctr = 0;
                var mainGotExceptions = new Dictionary<int, bool>();
                for (int i = 0; i < mainBalls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, mainWinningBalls, mainMaxBalls, ctr, mainGotExceptions);

                    mainWinningBalls.Add(newNumber);
                    ctr++;
                }

                foreach (var item in mainWinningBalls)
                    numberList.Add(item);

                var y5balls = gameRule.MaxY5Balls;
                var y5MaxBalls = gameRule.MaxY5PoolNumber;
                var y5WinningBalls = new List<int>();
                var ctr1 = 0;
                var y5GotExceptions = new Dictionary<int, bool>();
                for (int i = 0; i < y5balls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, y5WinningBalls, y5MaxBalls, ctr1, y5GotExceptions);

                    y5WinningBalls.Add(newNumber);
                    ctr1++;
                }

                foreach (var item in y5WinningBalls)
                    numberList.Add(item + gameRule.MaxMainPool);

                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);
                this.IsBusy = false;

            });
        }

        /// <summary>
        /// Draws only the main pool: MaxMainPoolBalls distinct numbers from 1 to MaxMainPool.
        /// </summary>
        public void GenerateForFantasy5(GameRule gameRule, GameInfo gameInfo)
        {
            Task.Run(async () =>
            {
                this.IsBusy = true;

                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();

                List<int> numberList = new List<int>();

                var poolList = await DataSource.GetPoolDrawListByNumberBased(SelectedGameItemDetail.GameID);

                var mainBalls = gameRule.MaxMainPoolBalls;
                var mainMaxBalls = gameRule.MaxMainPool;
                var mainWinningBalls = new List<int>();
                var ctr = 0;
                var mainGotExceptions = new Dictionary<int, bool>();
                for (int i = 0; i < mainBalls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, mainWinningBalls, mainMaxBalls, ctr, mainGotExceptions);

                    mainWinningBalls.Add(newNumber);
                    ctr++;
                }

                foreach (var item in mainWinningBalls)
                    numberList.Add(item);

                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Returns its task, unlike the void generators, so GenerateCommand awaits the whole draw.
        /// </summary>
        public Task GenerateForEuro(GameRule gameRule, GameInfo gameInfo)
        {
            return Task.Run(async () =>
            {
                this.IsBusy = true;

                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();

                List<int> numberList = new List<int>();

                var mainMaxNumber = gameRule.MaxMainPool;
                var mainMaxBalls = gameRule.MaxMainPoolBalls;
                var mainWinningBalls = new List<int>();
                var ctr = 0;
                var mainGotExceptions = new Dictionary<int, bool>();

                for (int i = 0; i < mainMaxBalls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, mainWinningBalls, mainMaxNumber, ctr, mainGotExceptions);

                    mainWinningBalls.Add(newNumber);
                    ctr++;
                }

                foreach (var item in mainWinningBalls)
                    numberList.Add(item);


                // Extra pool: MaxYellowPoolBalls distinct numbers from 1 to MaxYellowPool, drawn
                // with a dictionary of its own.
                var extraMaxNumber = gameRule.MaxYellowPool;
                var extraPoolMaxBalls = gameRule.MaxYellowPoolBalls;
                var extraPoolWinningBalls = new List<int>();
                var ctr1 = 0;
                var extraGotExceptions = new Dictionary<int, bool>();

                for (int i = 0; i < extraPoolMaxBalls; i++)
                {
                    var newNumber = GenerateRandomNumber(r, extraPoolWinningBalls, extraMaxNumber, ctr1, extraGotExceptions);

                    extraPoolWinningBalls.Add(newNumber);
                    ctr1++;
                }

                // Added without an offset, so an extra ball can equal a main number. Only the
                // position after the first MaxMainPoolBalls entries marks it as extra.
                foreach (var item in extraPoolWinningBalls)
                    numberList.Add(item);

                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Merges a hand-picked ball into the outer line. The result depends on how many balls
        /// BallCollectionBag holds.
        /// </summary>
        public void AddToWinningNumbers_Euro(string ballNumber)
        {
            // The first ball starts a one-ball line.
            if (!_OuterWinningBallCollectionBag.Any())
            {
                var winningLineItem = new WinningLineItem();
                winningLineItem.WinningLine.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                _OuterWinningBallCollectionBag.Add(winningLineItem);
            }
            else
            {
                // Replace street rule with euro rule
                if (_BallCollectionBag.Count == 5)
                {
                    var finalWinningBalls = new ObservableCollection<Item>();

                    // Sorted by numeric value; int.Parse throws if any BallNumber is not a number.
                    var orderedList = _BallCollectionBag.OrderBy(o => int.Parse(o.BallNumber));
                    foreach (var item in orderedList)
                    {
                        // Pads to two digits to match stored numbers, so "7" becomes "07" and
                        // drops the existing "07" from the line.
                        var stringBall = ballNumber.PadLeft(2, '0');
                        if (stringBall == item.BallNumber)
                            continue;

                        finalWinningBalls.Add(item);
                    }

                    _OuterWinningBallCollectionBag.Clear();
                    _OuterWinningBallCollectionBag.Add(new WinningLineItem()
                    {
                        WinningLine = finalWinningBalls
                    });
                }
                else if (_BallCollectionBag.Count == 4)
                {
                    // With four balls, the new ball goes in at the front and the rest stay sorted.
                    // Any count other than four or five leaves the outer bag unchanged.
                    var orderedBalls = _BallCollectionBag.OrderBy(o => int.Parse(o.BallNumber)).ToList();
                    orderedBalls.Insert(0, new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });

                    _OuterWinningBallCollectionBag.Clear();
                    _OuterWinningBallCollectionBag.Add(new WinningLineItem()
                    {
                        WinningLine = new ObservableCollection<Item>
                        (orderedBalls)
                    });
                }

            }
        }

        /// <summary>
        /// Builds a Daily Derby line. Unlike the other generators it does not touch IsBusy, and it
        /// ends with the three fixed colour values.
        /// </summary>
        public Task GenerateForCADailyDerby(GameRule gameRule, GameInfo gameInfo)
        {
            return Task.Run(async () =>
            {
                Random r = new Random();

                //updates quickpicks in database
                await DataSource.IncrementInstantPickUsage();

                var platformStore = await PlatformSpecificDataSource.GetStore();

                List<int> numberList = new List<int>();
                // Total distinct numbers drawn. With MaxMainPoolBalls 3 and MaxItemA 1 that is 4,
                // all taken from 4 to MaxMainPoolBallsSum.
                var maxTotalWhiteBalls = gameRule.MaxMainPoolBalls + gameRule.MaxItemA;
                for (int i = 0; i < maxTotalWhiteBalls; i++)
                {
                    bool isUnique = false;
                    do
                    {
                        // Range is MaxMainPoolBalls + 1 up to MaxMainPoolBallsSum inclusive. It
                        // must hold at least maxTotalWhiteBalls values or the do loop cannot end.
                        int number = r.Next(gameRule.MaxMainPoolBalls + 1, gameRule.MaxMainPoolBallsSum + 1);
                        //para hindi pareho pareho ang numbers na ipprint

                        if (!numberList.Contains(number))
                        {
                            numberList.Add(number);
                            isUnique = true;
                        }

                        // The pause runs after every attempt, hits included, so four numbers take
                        // at least two seconds.
                        try { await Task.Delay(500).ConfigureAwait(false); } catch { }
                    } while (isUnique == false);
                }

                // Colour values follow the numbers in the fixed order blue, red, yellow.
                numberList.Add((int)DailyDerbyWinningBalls.Blue);
                numberList.Add((int)DailyDerbyWinningBalls.Red);
                numberList.Add((int)DailyDerbyWinningBalls.Yellow);

                Device.BeginInvokeOnMainThread(OuterBallCollection);
                SetQuickPick(numberList, gameInfo);
            });
        }

        /// <summary>
        /// Uses the same steps as AddToWinningNumbers.
        /// </summary>
        public void AddToWinningNumbers_TwoStep(string ballNumber)
        {
            AddToWinningNumbers(ballNumber);
        }
        /// <summary>
        /// Adds a hand-picked ball to the current line and rebuilds the outer line.
        /// </summary>
        public void AddToWinningNumbers(string ballNumber)
        {
            // The first ball only starts the outer line; CurrentLineItem is left untouched.
            if (!_OuterWinningBallCollectionBag.Any())
            {
                var winningLineItem = new WinningLineItem();
                winningLineItem.WinningLine.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                _OuterWinningBallCollectionBag.Add(winningLineItem);
            }
            else
            {
                // Keeps yellow and red balls and turns green balls into white ones. Balls of any
                // other type, white included, are left out, and the new ball is appended last.
                if (_BallCollectionBag.Count > 0)
                {
                    var streetList = new List<Item>();

                    _BallCollectionBag.ToList().ForEach(l =>
                    {
                        if (l.Type == GameItemType.YellowBall || l.Type == GameItemType.RedBall)
                        {
                            streetList.Add(l);
                            return;
                        }

                        if (l.Type == GameItemType.GreenBall)
                        {
                            var greenBall = l;
                            greenBall.Type = GameItemType.WhiteBall;
                            streetList.Add(greenBall);
                        }
                    });

                    streetList.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });

                    _OuterWinningBallCollectionBag.Clear();
                    _OuterWinningBallCollectionBag.Add(new WinningLineItem()
                    {
                        WinningLine = new ObservableCollection<Item>(streetList)
                    });
                }

                // CurrentLineItem must be set before the second ball arrives, or this line throws.
                _CurrentLineItem.WinningLine.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                // Clears the outer bag again and refills it with every item of BallCollectionBag,
                // so the bag ends holding that line.
                OuterBallCollection();
            }
        }

        /// <summary>
        /// Adds a horse number and its colour as two items, both typed as white balls.
        /// </summary>
        public void AddToWinningNumbers_DailyDerby(string ballNumber, string ballColor)
        {
            if (!_OuterWinningBallCollectionBag.Any())
            {
                var winningLineItem = new WinningLineItem();
                winningLineItem.WinningLine.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                winningLineItem.WinningLine.Add(new Item() { BallNumber = ballColor, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                _OuterWinningBallCollectionBag.Add(winningLineItem);
            }
            else
            {
                // The outer line becomes the sorted picked balls followed by the new number and
                // colour. int.Parse throws on a non-numeric BallNumber.
                if (_BallCollectionBag.Count > 0)
                {
                    _OuterWinningBallCollectionBag.Clear();
                    _OuterWinningBallCollectionBag.Add(new WinningLineItem()
                    {
                        WinningLine =  new ObservableCollection<Item>
                        (_BallCollectionBag.OrderBy(o => int.Parse(o.BallNumber)).Concat(new List<Item>
                        {
                            new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() },
                            new Item() { BallNumber = ballColor, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() }
                        })
                        )
                    });
                }

                // Both items also go to CurrentLineItem, which must be set at this point.
                _CurrentLineItem.WinningLine.Add(new Item() { BallNumber = ballNumber, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                _CurrentLineItem.WinningLine.Add(new Item() { BallNumber = ballColor, Type = GameItemType.WhiteBall, Id = Guid.NewGuid() });
                OuterBallCollection();
            }
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when the bag was never assigned.
        /// </summary>
        private void ClearAllGeneratedCombinations()
        {
            QuickPickItemBag?.Clear();
        }

        public void RemoveFromBag(QuickPickItem lineItem)
        {
            //this is not the wininning line
            if (lineItem.LineNumber <= 20)
            {
                // Lines numbered 20 or lower are removed one by one.
                QuickPickItemBag.Remove(lineItem);
            }
            else
            {
                // A line numbered above 20 empties the whole bag.
                QuickPickItemBag.Clear();
            }

            // The count is refreshed only under in-app billing, which UpdateCombinationCount also
            // checks itself.
            if (App.IsInAppBillingActive)
            {
                UpdateCombinationCount();
            }
        }

        /// <summary>
        /// async void: callers cannot await it. The bag is emptied first, then one new line is
        /// drawn.
        /// </summary>
        public async void Clear()
        {
            QuickPickItemBag.Clear();
            UpdateCombinationCount();

            var gameRule = await DataSource.GetGameRule(SelectedGameItemDetail.GameID);

            var gameInfo = await DataSource.GetGameInfo(SelectedGameItemDetail.GameID);

            // Every GameTypesID, the default included, ends in Generate6Balls with the first
            // stored rule.
            switch (SelectedGameItemDetail.GameTypesID)
            {
                case (int)GameType.LottoSixFortyTwo:
                    Generate6Balls(gameRule[0], gameInfo);
                    break;
                default:
                    Generate6Balls(gameRule[0], gameInfo);
                    break;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; CombinationCount changes after the data reads
        /// finish.
        /// </summary>
        private async void UpdateCombinationCount()
        {
            if (!App.IsInAppBillingActive) return;

            var platformStore = await PlatformSpecificDataSource.GetStore();
            // Looks up the combination-pack purchase by the enum member's name, and the custom
            // ranges stored for the selected game.
            var packPurchase = await DataSource.GetPurchase(AppPurchase.Lottery_Box_Combination_Pack.ToString());
            var cplist = await DataSource.GetCustomRangesNew(SelectedGameItemDetail.GameID);

            //update count per game
            CombinationCount = GlobalCountCalcualation.GetCombinationGlobalCount
                (packPurchase, cplist);
        }

        /// <summary>
        /// Stores one generated line. All the work runs on the main thread because it changes bound
        /// collections.
        /// </summary>
        private void SetQuickPick(List<int> numberList, GameInfo gameInfo)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Under billing, the line is built from BallCollectionBag and numberList is not
                // used.
                if (App.IsInAppBillingActive)
                {
                    var l = _BallCollectionBag;

                    // hadFounded starts false, so without gaming access the first ball already
                    // ends the call and nothing is stored.
                    var hadFounded = false;
                    var numberCollection = new ObservableRangeCollection<int>();

                    foreach (var item in l)
                    {
                        // Access is checked again for every ball, and the wait blocks until each
                        // check completes.
                        var itemPurchased = DataHelpers.CheckGamingAccess(SelectedGameItemDetail.GameID.ToString(), DataSource).GetAwaiter().GetResult();
                        // After the first ball, a missing access passes only if the previous ball
                        // was 20 or lower.
                        if (!itemPurchased && !hadFounded) return;
                        hadFounded = false;

                        int finalValue;
                        // A non-numeric ball ends the call without storing a partial line.
                        if (!int.TryParse(item.BallNumber, out finalValue)) return;

                        numberCollection.Add(finalValue);

                        if (finalValue <= 20) hadFounded = true;
                    }

                    if (numberCollection.Any())
                    {
                        QuickPickItemBag.Add(
                            new QuickPickItem
                            {
                                GameID = gameInfo.GameID,
                                LineNumber = (QuickPickItemBag.Any()) ? QuickPickItemBag.Max(x => x.LineNumber) + 1 : 1,
                                CombinationDetail = new IntegerCollectionConverter().ConvertToString(numberCollection.ToArray()),
                                Date = DateTime.Today.ToString("MM/dd/yyyy"),
                                Time = DateTime.Now.ToString("hh:mm:ss tt"),
                                Prize = "PHP 0"
                            }
                        );

                        // The count changes only when a line was actually stored.
                        UpdateCombinationCount();
                    }
                }
                else
                {
                    // Without billing, the generated numberList is stored as is, repeats and
                    // offsets included.
                    QuickPickItemBag.Add(
                    new QuickPickItem
                    {
                        GameID = gameInfo.GameID,
                        LineNumber = (QuickPickItemBag.Any()) ? QuickPickItemBag.Max(x => x.LineNumber) + 1 : 1,
                        CombinationDetail = new IntegerCollectionConverter().ConvertToString(numberList.ToArray()),
                        Date = DateTime.Today.ToString("MM/dd/yyyy"),
                        Time = DateTime.Now.ToString("hh:mm:ss tt"),
                        Prize = "PHP 0"
                    }
                    );
                }
            });
        }

        /// <summary>
        /// Replaces the outer bag with one line holding the items of BallCollectionBag.
        /// </summary>
        private void OuterBallCollection()
        {
            var blacklist = new List<Item>();

            // Except with an empty list removes nothing listed, but its set behaviour drops
            // duplicate items by default equality.
            var items = BallCollectionBag.Except(blacklist).ToList();

            _OuterWinningBallCollectionBag.Clear();
            _OuterWinningBallCollectionBag.Add(new WinningLineItem
            {
                WinningLine = new ObservableCollection<Item>(items)
            });
        }
        #endregion

        #region Tests
        /// <summary>
        /// Returns a number from 1 to maxNumber that is not in ngList. gotExceptions collects the
        /// distinct values that collided, across calls for one pool; counter is passed through
        /// unchanged.
        /// </summary>
        private int GenerateRandomNumber(Random random, List<int> ngList, int maxNumber, int counter, Dictionary<int, bool> gotExceptions)
        {
            // Next() is never negative, so the modulo gives 0 to maxNumber - 1 and the +1 shifts
            // it to 1 to maxNumber.
            var number = random.Next() % maxNumber + 1;
            if (ngList.Any(x => x == number) || number == 0)
            {
                // Remove and re-add has the same effect as setting the entry: the collided value
                // is recorded once.
                if (gotExceptions.Any(x => x.Key == number))
                {
                    gotExceptions.Remove(number);
                    gotExceptions[number] = true;
                }
                else
                    gotExceptions.Add(number, true);

                // At exactly four distinct collisions, the method walks down from the hit and
                // wraps to maxNumber. With maxNumber 10 and 9 taken it tries 8, then lower. ngList
                // must leave a value free or the walk never ends.
                if (gotExceptions.Count() == 4)
                {
                    do
                    {
                        number = number > 1 ? number - 1 : maxNumber;
                    } while (ngList.Any(x => x.Equals(number)) || number == 0);

                    return number;
                }
                else if (gotExceptions.Count() == 8)
                {
                    // At eight, the walk goes upward and wraps to 1 instead.
                    do
                    {
                        number = number < maxNumber ? number + 1 : 1;
                    } while (ngList.Any(x => x.Equals(number)) || number == 0);

                    return number;
                }
                else if (gotExceptions.Count() == 12)
                {
                    // The fresh dictionary goes only to the recursive call below; the caller's
                    // dictionary keeps its entries.
                    gotExceptions = new Dictionary<int, bool>();
                    gotExceptions.Add(number, true);
                }

                // Otherwise it retries with a new random draw, recursing once per collision.
                number = GenerateRandomNumber(random, ngList, maxNumber, counter, gotExceptions);
            }

            return number;
        }

        #endregion

        /// <summary>The store the quick picks read and count in</summary>
        protected PlatformStore DataSource => App.Database;
    }
}
