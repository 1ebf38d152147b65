/*
 * Runs a simulated lottery draw for one game on a Xamarin.Forms page. InitializeGameBallsPoolAsync
 * rebuilds the pool from GameInformation and GameRule: it clears all drawn state and puts every
 * main ball, then every power ball, into BallsBag. DrawBall takes balls only from BallsBag. It
 * draws main balls until the game's maximum is reached, then power balls. Each time it shuffles
 * the matching part of the bag and moves the top ball into ShuffledBalls and into MainBallPlay or
 * MegaBallPlay. Those two sets are shared with the BallPoolRange built at initialization, and
 * CanDraw and CanSave follow their counts.
 */
using LotteryBox.Controls;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class DiffableGameBallPoolPageViewModel : ViewModelBase
    {
        INavigation _Navigation;
        bool _IsShowControls;
        string _Message;
        CombinationItem _CombinationItem;
        GameInfo _GameInformation;
        GameRule _GameRule;
        HistoryItem _OwnCombinationLineItem;
        CombinationType _CombinationType;
        bool _IsAddToCustomPool;
        IPoolItemDetail _SelectedPoolItemDetail;
        AudioSettings _AudioSetting;
        ShadowCombinationItem _ShadowCombinationDisplay;
        bool _CanSave;
        /// <summary>
        /// Drawn balls in the order they were drawn, main and power balls together.
        /// </summary>
        ObservableRangeCollection<CombinationItem> _ShuffledBalls = new ObservableRangeCollection<CombinationItem>();
        ObservableCollection<CombinationItem> _BallsBag = new ObservableCollection<CombinationItem>();
        List<Category> _Categories = new List<Category>();
        bool _CanDraw;
        bool _CanUpdateSnapshot;
        bool _IsCanceled;
        /// <summary>
        /// The main balls drawn so far; DrawBall compares their count with the game's maximum to
        /// decide which kind of ball to draw next.
        /// </summary>
        HashSet<CombinationItem> _MainBallPlay = new HashSet<CombinationItem>();
        /// <summary>
        /// The power balls drawn so far, separate from the main ones.
        /// </summary>
        HashSet<CombinationItem> _MegaBallPlay = new HashSet<CombinationItem>();
        public ObservableCollection<CombinationItem> BallsBag { get => _BallsBag; set => SetProperty(ref _BallsBag, value); }
        public List<Category> Categories { get => _Categories; set => SetProperty(ref _Categories, value); }
        public bool CanDraw { get => _CanDraw; set => SetProperty(ref _CanDraw, value); }
        public bool CanUpdateSnapshot { set { } }
        public bool IsCanceled { set { } }
        public ObservableRangeCollection<CombinationItem> ShuffledBalls { get => _ShuffledBalls; set => SetProperty(ref _ShuffledBalls, value); }
        public HashSet<CombinationItem> MainBallPlay { get => _MainBallPlay; set => SetProperty(ref _MainBallPlay, value); }
        public HashSet<CombinationItem> MegaBallPlay { get => _MegaBallPlay; set => SetProperty(ref _MegaBallPlay, value); }
        public GridView BallPool { get; set; }
        public CombinationItem CombinationItem { get => _CombinationItem; set => SetProperty(ref _CombinationItem, value); }
        public bool IsShowControls { get => _IsShowControls; set => SetProperty(ref _IsShowControls, value); }
        /// <summary>
        /// Hides the base class's Message, so code that reads Message through a ViewModelBase
        /// reference does not see this value.
        /// </summary>
        public new string Message { get => _Message; set => SetProperty(ref _Message, value); }
        public GameInfo GameInformation { get => _GameInformation; set => SetProperty(ref _GameInformation, value); }
        public GameRule GameRule { get => _GameRule; set => SetProperty(ref _GameRule, value); }
        public CombinationType CombinationType { get => _CombinationType; set => SetProperty(ref _CombinationType, value); }
        public HistoryItem OwnCombinationLineItem { get => _OwnCombinationLineItem; set => SetProperty(ref _OwnCombinationLineItem, value); }
        public bool IsAddToCustomPool { get => _IsAddToCustomPool; set => SetProperty(ref _IsAddToCustomPool, value); }
        public IPoolItemDetail SelectedPoolItemDetail { get => _SelectedPoolItemDetail; set => SetProperty(ref _SelectedPoolItemDetail, value); }
        public AudioSettings AudioSetting { get => _AudioSetting; set => SetProperty(ref _AudioSetting, value); }
        public ShadowCombinationItem ShadowCombinationDisplay { get => _ShadowCombinationDisplay; set => SetProperty(ref _ShadowCombinationDisplay, value); }
        public bool CanSave { get => _CanSave; set => SetProperty(ref _CanSave, value); }
        /// <summary>
        /// The navigation is kept for the two settings commands, which push their pages onto it.
        /// </summary>
        public DiffableGameBallPoolPageViewModel(INavigation navigation)
        {
            _Navigation = navigation;
            AudioSetting = AudioSettings.Settings;
        }
        public void RemoveBall(CombinationItem item)
        {
        }
        /// <summary>
        /// Flips the flag rather than setting it, so calling it twice on the same ball undoes the
        /// highlight.
        /// </summary>
        private static void HighlightSelectedBall(CombinationItem item)
        {
            item.IsSelected = !item.IsSelected;
        }
        /// <summary>
        /// Moves a drawn ball out of the bag and files it by its own state: a Powerball ball goes
        /// into MegaBallPlay, any other into MainBallPlay. Leaving the bag keeps it out of every
        /// later draw's pool.
        /// </summary>
        private void TakeOutDrawnBall(CombinationItem o)
        {
            BallsBag.Remove(o);
            ShuffledBalls.Add(o);
            (o.DefaultNumberState == NumberState.Powerball ? MegaBallPlay : MainBallPlay).Add(o);
            HighlightSelectedBall(o);
        }

        #region The simulated draw

        public const string SpinSound = "Sounds/Spin.mp3";

        /// <summary>
        /// One generator shared by every instance of the view model and every draw.
        /// </summary>
        static readonly System.Random _Random = new System.Random();

        /// <summary>The game's ball pools, as the renderer lays them out</summary>
        public List<BallPoolRange> GameCategoryRange { get; } = new List<BallPoolRange>();

        /// <summary>Set once the renderer has hooked up the balls' selection</summary>
        public bool BallAlreadyExists { get; set; }

        /// <summary>
        /// Each read builds a new Command bound to DrawBall.
        /// </summary>
        public System.Windows.Input.ICommand DrawCommand => new Command(DrawBall);

        /// <summary>
        /// Settings changed on this page take effect at the next draw, because DrawBall reloads
        /// AudioSettings.Settings every time.
        /// </summary>
        public System.Windows.Input.ICommand ShuffleSettingsCommand => new Command(async () => await _Navigation.PushAsync(new Pages.ShuffleSettingsPage()));

        public System.Windows.Input.ICommand SpinSoundSettingsCommand => new Command(async () => await _Navigation.PushAsync(new Pages.SpinSoundSettingsPage()));

        /// <summary>Fills the pool with the game's balls: its main numbers, then its power balls; nothing is drawn yet</summary>
        public System.Threading.Tasks.Task InitializeGameBallsPoolAsync(Data.Models.Purchase game)
        {
            // Drawn state is cleared before the game check, so with no game chosen the pool is
            // left empty and the message asks for a game.
            BallsBag.Clear();
            ShuffledBalls.Clear();
            MainBallPlay.Clear();
            MegaBallPlay.Clear();
            GameCategoryRange.Clear();
            if (GameInformation == null || GameRule == null)
            {
                CanDraw = false;
                Message = "Please choose a game";
                return System.Threading.Tasks.Task.CompletedTask;
            }

            // The range holds the same set instances as MainBallPlay and MegaBallPlay, so balls
            // drawn later show up in it without further copying.
            var range = new BallPoolRange { ck_game_name = game?.GameName ?? GameInformation.GameName, ck_minimum_numbers_required = GameInformation.MinimumNumberOfBallsPerSpin, PickedNumbers = MainBallPlay, PickedPowerBalls = MegaBallPlay };
            range.NumbersList.AddRange(GameInformation.MainBallRuleNotationList.Select(n => new CombinationItem { Number = n.Key, DefaultNumberState = NumberState.Yellow }));
            // Power balls join the pool only when the rule allows at least one.
            if (GameRule.MaxYellowPoolBalls > 0)
                range.PowerBallNumbersList.AddRange(GameInformation.MegaBallRuleNotationList.Select(n => new CombinationItem { Number = n.Key, DefaultNumberState = NumberState.Powerball }));
            GameCategoryRange.Add(range);
            foreach (var ball in range.NumbersList.Concat(range.PowerBallNumbersList))
                BallsBag.Add(ball);

            if (game != null)
            {
                // The limit counts both kinds of ball: a game with 5 main balls per spin and 1
                // power ball gets 6.
                game.NumberBallLimit = game.ck_number_ball_limit = GameInformation.MaximumNumberOfBallsPerSpin + GameRule.MaxYellowPoolBalls;
                game.ck_minimum_numbers_required = GameInformation.MinimumNumberOfBallsPerSpin;
                game.TotalPowerLimit = GameRule.MaxYellowPoolBalls;
                // With no power balls the name is "No"; otherwise it is the rule's name, or
                // "Powerball" when that is null.
                game.PowerBallName = GameRule.MaxYellowPoolBalls > 0 ? GameRule.MegaBallName ?? "Powerball" : "No";
            }

            CanDraw = true;
            CanSave = false;
            // For example, a maximum of 5, a main pool of 69 and 1 power ball from 26 gives "5
            // numbers from 1 to 69 and 1 from 1 to 26".
            Message = $"{GameInformation.MaximumNumberOfBallsPerSpin} numbers from 1 to {GameRule.MaxMainPool}" + (GameRule.MaxYellowPoolBalls > 0 ? $" and {GameRule.MaxYellowPoolBalls} from 1 to {GameRule.MaxYellowPool}" : "");
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Draws the next ball: the main numbers first, then the power balls. The ball's pool is shuffled as many
        /// times as the shuffle setting says while the spin sound plays at its volume, and the ball on top leaves the pool.</summary>
        public void DrawBall()
        {
            if (GameRule == null)
                return;

            // Once every ball is drawn the draw is refused and CanDraw is turned off.
            if (CheckIfAllBallsPicked())
            {
                CanDraw = false;
                Message = "All balls are drawn: the pool is closed";
                return;
            }

            // Read again each draw so the latest shuffle count and volume are used.
            AudioSetting = AudioSettings.Settings;
            // Main balls come first. With a maximum of 5 and 3 drawn the pool is Yellow; once 5
            // are drawn it switches to Powerball.
            var state = MainBallPlay.Count < GameInformation.MaximumNumberOfBallsPerSpin ? NumberState.Yellow : NumberState.Powerball;
            // A separate list, so shuffling it leaves the order of BallsBag unchanged.
            var pool = BallsBag.Where(b => b.DefaultNumberState == state).ToList();
            if (pool.Count == 0)
            {
                Message = "The ball pool is empty";
                return;
            }

            Dj.PlayEffect(SpinSound, AudioSetting.SpinVolume);
            // A Fisher–Yates pass repeated NumberOfShuffles times. With zero shuffles pool[0] is
            // simply the first ball of that kind in bag order.
            for (int shuffle = 0; shuffle < AudioSetting.NumberOfShuffles; shuffle++)
                for (int i = pool.Count - 1; i > 0; i--)
                {
                    // j runs from 0 to i inclusive, so a ball may stay where it is.
                    var j = _Random.Next(i + 1);
                    (pool[i], pool[j]) = (pool[j], pool[i]);
                }

            // The ball on top after shuffling is the one drawn.
            TakeOutDrawnBall(pool[0]);
            CanDraw = !CheckIfAllBallsPicked();
            // Saving becomes possible only when the last ball has been drawn.
            CanSave = !CanDraw;
            // pool[0] still refers to the drawn ball, because the list is a copy and only the bag
            // lost it.
            Message = $"{(state == NumberState.Powerball ? "Power ball" : "Ball")} {pool[0].Number} drawn after {AudioSetting.NumberOfShuffles} shuffle(s)";
        }

        /// <summary>Whether the game's count of numbers and of power balls are all drawn</summary>
        public bool CheckIfAllBallsPicked() =>
            GameRule != null && MainBallPlay.Count == GameInformation.MaximumNumberOfBallsPerSpin && MegaBallPlay.Count == GameRule.MaxYellowPoolBalls;

        /// <summary>What is missing: no number drawn, not all numbers drawn, no power ball drawn (unless ignored)</summary>
        public System.Threading.Tasks.Task<List<bool>> CheckIfGameBallAreEmptyAsync(Data.Models.Purchase game, bool ignorePowerBall) =>
            System.Threading.Tasks.Task.FromResult(new List<bool>
            {
                MainBallPlay.Count == 0,
                MainBallPlay.Count < (GameInformation?.MinimumNumberOfBallsPerSpin ?? 0),
                !ignorePowerBall && GameRule?.MaxYellowPoolBalls > 0 && MegaBallPlay.Count == 0
            });

        #endregion
    }
}
