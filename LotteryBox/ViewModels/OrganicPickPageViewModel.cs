/*
 * Runs a pick-your-own-balls board for one game. ReadData fills BallsBag from the current game's
 * main or mega ball rule notations, depending on ItemType, and hooks each notation's
 * applied-change event so that a change resets the board. Picking a ball through UpdateMainBallBag
 * or UpdateMegaBallBag moves it into ShuffledBalls, up to the game's maximum per spin, and parks
 * each bag ball carrying one of its opposite colours in MainBallPlay or MegaBallPlay. RemoveBall
 * undoes a pick, and ClearGame returns everything to the bag. Every change ends in OrderBag, which
 * swaps the bound collections for newly built ordered copies, so views have to rebind through
 * property change notifications rather than keep the old instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Enums;
using LotteryBox.Extensions;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class OrganicPickPageViewModel : ViewModelBase
    {
        readonly INavigation _Navigation;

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

        /// <summary>
        /// Balls still available to pick. OrderBag replaces this with a new sorted instance after
        /// every change.
        /// </summary>
        ObservableCollection<CombinationItem> _BallsBag = new ObservableCollection<CombinationItem>();

        /// <summary>
        /// Balls already picked, in ascending Number order after each OrderBag. Its count is
        /// checked against MaximumNumberOfBallsPerSpin before a pick is accepted.
        /// </summary>
        ObservableCollection<CombinationItem> _ShuffledBalls = new ObservableCollection<CombinationItem>();

        /// <summary>
        /// Main balls taken out of the bag because their Colours contain an opposite colour of a
        /// picked main ball. RemoveBall and ClearGame move them back.
        /// </summary>
        HashSet<CombinationItem> _MainBallPlay = new HashSet<CombinationItem>();

        /// <summary>
        /// Mega balls parked for the same reason as MainBallPlay, filled by UpdateMegaBallBag.
        /// </summary>
        HashSet<CombinationItem> _MegaBallPlay = new HashSet<CombinationItem>();

        ShadowCombinationItem _ShadowCombinationDisplay;

        bool _CanSave;

        IAudioService _AudioPlayer;

        public ObservableCollection<CombinationItem> BallsBag
        {
            get { return _BallsBag; }
            set
            {
                _BallsBag = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<CombinationItem> ShuffledBalls
        {
            get { return _ShuffledBalls; }
            set
            {
                _ShuffledBalls = value;
                OnPropertyChanged();
            }
        }

        public HashSet<CombinationItem> MainBallPlay
        {
            get { return _MainBallPlay; }
            set
            {
                _MainBallPlay = value;
                OnPropertyChanged();
            }
        }

        public HashSet<CombinationItem> MegaBallPlay
        {
            get { return _MegaBallPlay; }
            set
            {
                _MegaBallPlay = value;
                OnPropertyChanged();
            }
        }

        public IAudioService AudioPlayer
        {
            get { return _AudioPlayer; }
            set
            {
                _AudioPlayer = value;
                OnPropertyChanged();
            }
        }

        public CombinationItem CombinationItem
        {
            get { return _CombinationItem; }
            set
            {
                _CombinationItem = value;
                OnPropertyChanged();
            }
        }

        public bool IsShowControls
        {
            get { return _IsShowControls; }
            set
            {
                _IsShowControls = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                OnPropertyChanged();
            }
        }

        public GameInfo GameInformation
        {
            get { return _GameInformation; }
            set
            {
                _GameInformation = value;
                OnPropertyChanged();
            }
        }

        public GameRule GameRule
        {
            get { return _GameRule; }
            set
            {
                _GameRule = value;
                OnPropertyChanged();
            }
        }

        public CombinationType CombinationType
        {
            get { return _CombinationType; }
            set
            {
                _CombinationType = value;
                OnPropertyChanged();
            }
        }

        public HistoryItem OwnCombinationLineItem
        {
            get { return _OwnCombinationLineItem; }
            set
            {
                _OwnCombinationLineItem = value;
                OnPropertyChanged();
            }
        }

        public bool IsAddToCustomPool
        {
            get { return _IsAddToCustomPool; }
            set
            {
                _IsAddToCustomPool = value;
                OnPropertyChanged();
            }
        }

        public IPoolItemDetail SelectedPoolItemDetail
        {
            get { return _SelectedPoolItemDetail; }
            set
            {
                _SelectedPoolItemDetail = value;
                OnPropertyChanged();
            }
        }

        public AudioSettings AudioSetting
        {
            get { return _AudioSetting; }
            set
            {
                _AudioSetting = value;
                OnPropertyChanged();
            }
        }

        public ShadowCombinationItem ShadowCombinationDisplay
        {
            get { return _ShadowCombinationDisplay; }
            set
            {
                _ShadowCombinationDisplay = value;
                OnPropertyChanged();
            }
        }

        public bool CanSave
        {
            get { return _CanSave; }
            set
            {
                _CanSave = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// ReadData runs here, before any object initializer can set ItemType, so the first load
        /// uses ItemType's default value. Calling ReadData again after setting ItemType rebuilds
        /// the bag for the new value.
        /// </summary>
        public OrganicPickPageViewModel(INavigation navigation)
        {
            _Navigation = navigation;

            ReadData();
        }

        #region Methods

        public void RemoveBall(CombinationItem item)
        {
            // A shuffled ball matches when its number and selected colour agree and it carries
            // every opposite colour of item. When item has no opposite colours, any ball passes
            // that test. SingleOrDefault throws if more than one ball matches, and Remove of null
            // leaves the list unchanged.
            ShuffledBalls.Remove(ShuffledBalls
                .SingleOrDefault(o => o.Number.Equals(item.Number) && o.SelectedColour.Colour.Equals(item.SelectedColour.Colour) && (item.OppositeColours?.All(p => o.OppositeColours != null && o.OppositeColours.Contains(p)) ?? true)));
            // The ball goes back to the bag only when no bag entry already has its number and
            // colour, so a repeated call adds no duplicate.
            if (BallsBag.SingleOrDefault(o => o.Number.Equals(item.Number) && o.SelectedColour.Colour.Equals(item.SelectedColour.Colour)) == null)
            {
                BallsBag.Add(item);
            }

            // Unlike the match above, a null OppositeColours on item gives false here, so a ball
            // without opposite colours releases no parked balls.
            Predicate<CombinationItem> isOpposite = o => item.OppositeColours?.All(p => o.OppositeColours != null && o.OppositeColours.Contains(p)) ??
                                                         false;

            if (ItemType == ItemType.Main)
            {
                // Parked balls carrying all of item's opposite colours are added back to the bag
                // before RemoveWhere drops them from the set. If the two steps ran the other way
                // round, those balls would be lost.
                MainBallPlay.Where(o => isOpposite(o)).ForEach(BallsBag.Add);
                MainBallPlay.RemoveWhere(isOpposite);
                OrderBag();
            }
            else
            {
                MegaBallPlay.Where(o => isOpposite(o)).ForEach(BallsBag.Add);
                MegaBallPlay.RemoveWhere(isOpposite);
                OrderBag();
            }

            AudioPlayer.PlayNonLooping(AudioSetting.ManageSFX[ViewSFX.Save].Uri);
        }

        public void UpdateMainBallBag(CombinationItem item)
        {
            // A pick beyond the limit is ignored without a message. With a maximum of 5, a pick
            // made while four balls are shuffled is accepted, and the next pick does nothing.
            if (ShuffledBalls.Count < GameInformation.MaximumNumberOfBallsPerSpin)
            {
                // StartNew with an async lambda returns a Task<Task>. Unwrap yields the inner
                // task, so WaitAny blocks the calling thread until the 1500 ms sound call
                // completes, and only then is the ball added.
                Task.WaitAny(Task.Factory.StartNew(async () =>
                        await AudioPlayer
                            .PlayForMillisecondsAsync(AudioSetting.ManageSFX[ViewSFX.Save].Uri,
                                1500))
                    .Unwrap());

                // ShuffledBalls changes at once on the calling thread, while the bag edits below
                // are queued to the main thread and run later.
                ShuffledBalls.Add(item);

                Device.BeginInvokeOnMainThread(() =>
                {
                    // SingleOrDefault throws if the bag holds two balls with the same number and
                    // selected colour.
                    BallsBag.Remove(
                        BallsBag.SingleOrDefault(o =>
                            o.Number.Equals(item.Number) && o.SelectedColour.Colour.Equals(item.SelectedColour.Colour)));

                    if (item.OppositeColours != null)
                    {
                        foreach (var colour in item.OppositeColours)
                        {
                            // Every bag ball whose Colours include an opposite colour is parked.
                            // UnionWith adds a ball only if the set holds no equal one, so a ball
                            // matched by two colours is parked once.
                            MainBallPlay.UnionWith(
                                BallsBag.Where(o => o.Colours != null && o.Colours.Contains(colour)));
                        }

                        // This second pass takes the parked balls out of the bag. It also requires
                        // a SelectedColour, so a ball without one stays in the bag while parked.
                        // ToList copies the matches first, because removing from a collection
                        // while enumerating it throws.
                        foreach (var colour in item.OppositeColours)
                        {
                            BallsBag.Where(o =>
                                o.SelectedColour != null && o.Colours != null && o.Colours.Contains(colour)).ToList().ForEach(o => BallsBag.Remove(o));
                        }
                    }

                    // OrderBag runs inside the queued action, so it sorts only after the bag edits
                    // above.
                    OrderBag();
                });
            }
        }

        /// <summary>
        /// Same flow as UpdateMainBallBag, but parked balls go to MegaBallPlay. Neither method
        /// checks ItemType; OrderBag does.
        /// </summary>
        public void UpdateMegaBallBag(CombinationItem item)
        {
            if (ShuffledBalls.Count < GameInformation.MaximumNumberOfBallsPerSpin)
            {
                Task.WaitAny(Task.Factory.StartNew(async () =>
                        await AudioPlayer
                            .PlayForMillisecondsAsync(AudioSetting.ManageSFX[ViewSFX.Save].Uri,
                                1500))
                    .Unwrap());

                ShuffledBalls.Add(item);

                Device.BeginInvokeOnMainThread(() =>
                {
                    BallsBag.Remove(
                        BallsBag.SingleOrDefault(o =>
                            o.Number.Equals(item.Number) && o.SelectedColour.Colour.Equals(item.SelectedColour.Colour)));

                    if (item.OppositeColours != null)
                    {
                        foreach (var colour in item.OppositeColours)
                        {
                            MegaBallPlay.UnionWith(
                                BallsBag.Where(o => o.Colours != null && o.Colours.Contains(colour)));
                        }

                        foreach (var colour in item.OppositeColours)
                        {
                            BallsBag.Where(o =>
                                o.SelectedColour != null && o.Colours != null && o.Colours.Contains(colour)).ToList().ForEach(o => BallsBag.Remove(o));
                        }
                    }

                    OrderBag();
                });
            }
        }

        public void ClearGame()
        {
            // Shuffled and parked balls return to the bag here, before their source collections
            // are cleared below.
            ShuffledBalls.Concat(MainBallPlay).Concat(MegaBallPlay).ForEach(BallsBag.Add);
            // Tick marks are cleared on every ball now in the bag, including the ones just
            // returned.
            BallsBag.ForEach(o => o.IsShowTickMark = false);
            ShuffledBalls.Clear();
            IsAddToCustomPool = false;
            SelectedPoolItemDetail = null;
            PoolName = null;
            IsShowControls = true;
            Message = null;
            Message = AppResources.WelcomeMessage;
            MainBallPlay.Clear();
            MegaBallPlay.Clear();

            // Both branches order the bag; only the click sound depends on ItemType.
            if (ItemType == ItemType.Main)
            {
                OrderBag();
                AudioPlayer.PlayNonLooping(AudioSetting.ManageSFX[ViewSFX.ClickMain].Uri);
            }
            else
            {
                OrderBag();
                AudioPlayer.PlayNonLooping(AudioSetting.ManageSFX[ViewSFX.ClickMega].Uri);
            }
        }

        public void ReadData()
        {
            // The audio service is resolved from the app container again on each call.
            AudioPlayer = App.Container.Resolve<IAudioService>();

            _GameInformation = GameInfoManager.CurrentGameInfo;

            // Today's rule is looked up in PurchaseDaysRuleList by the key GetScrubberDate gives
            // for the local day of week.
            _GameRule = GameInformation.PurchaseDaysRuleList[DateTime.Now.ToLocalTime().DayOfWeek.GetScrubberDate()];

            _BallsBag.Clear();
            _ShuffledBalls.Clear();
            _MainBallPlay.Clear();
            _MegaBallPlay.Clear();
            // Handlers are detached from both lists before the loops below attach them again, so
            // repeated ReadData calls leave one subscription per notation. Removing a handler that
            // was never attached does nothing.
            _GameInformation.MainBallRuleNotationList?.ForEach(o => o.Value.OnIsAppliedChanged -= Value_OnIsAppliedChanged);
            _GameInformation.MegaBallRuleNotationList?.ForEach(o => o.Value.OnIsAppliedChanged -= Value_OnIsAppliedChanged);

            if (ItemType == ItemType.Main)
            {
                // Unlike the detach step, this loop has no null check, so the notation list for
                // the current ItemType must be non-null.
                foreach (var item in GameInformation.MainBallRuleNotationList)
                {
                    // Each notation becomes a ball numbered by its key, with its first colour
                    // selected. First throws on an empty colour list, and a null list leaves
                    // SelectedColour null.
                    BallsBag.Add(new CombinationItem
                    {
                        Number = item.Key,
                        SelectedColour = item.Value.Colours?.First(),
                        Colours = item.Value.Colours,
                        OppositeColours = item.Value.OppositeColours
                    });

                    item.Value.OnIsAppliedChanged += Value_OnIsAppliedChanged;
                }

                OrderBag();
            }
            else
            {
                foreach (var item in GameInformation.MegaBallRuleNotationList)
                {
                    BallsBag.Add(new CombinationItem
                    {
                        Number = item.Key,
                        SelectedColour = item.Value.Colours?.First(),
                        Colours = item.Value.Colours ,
                        OppositeColours = item.Value.OppositeColours
                    });

                    item.Value.OnIsAppliedChanged += Value_OnIsAppliedChanged;
                }

                OrderBag();
            }
        }

        /// <summary>
        /// Sorts BallsBag and ShuffledBalls ascending by Number into new instances, and each
        /// assignment raises its own property change.
        /// </summary>
        void OrderBag()
        {
            if (ItemType == ItemType.Main)
            {
                BallsBag = new ObservableCollection<CombinationItem>(BallsBag.OrderBy(o => o.Number));

                ShuffledBalls = new ObservableCollection<CombinationItem>(ShuffledBalls.OrderBy(o => o.Number));

                // Monthly games keep the bag ascending, because its reversal runs only when the
                // bag is empty. The parked set is rebuilt in reverse when it holds fewer balls
                // than MinimumNumberOfBallsPerSpin.
                if (GameInformation.GameType.Equals(GameType.Monthly))
                {
                    if (MainBallPlay.Count < GameInformation.MinimumNumberOfBallsPerSpin)
                    {
                        MainBallPlay = new HashSet<CombinationItem>(MainBallPlay.Reverse());
                    }

                    if (MainBallPlay.Count < 1)
                    {
                        MainBallPlay = new HashSet<CombinationItem>(MainBallPlay.Reverse());
                    }

                    if (BallsBag.Count < 1)
                    {
                        BallsBag = new ObservableCollection<CombinationItem>(BallsBag.Reverse());
                    }
                }
                else
                {
                    // Other game types rebuild the parked set in reverse and reverse the bag, so
                    // the bag ends in descending order: numbers 1, 2, 3 show as 3, 2, 1.
                    MainBallPlay = new HashSet<CombinationItem>(MainBallPlay.Reverse());
                    BallsBag = new ObservableCollection<CombinationItem>(BallsBag.Reverse());
                }
            }
            else
            {
                BallsBag = new ObservableCollection<CombinationItem>(BallsBag.OrderBy(o => o.Number));

                ShuffledBalls = new ObservableCollection<CombinationItem>(ShuffledBalls.OrderBy(o => o.Number));

                if (GameInformation.GameType.Equals(GameType.Monthly))
                {
                    if (MegaBallPlay.Count < GameInformation.MinimumNumberOfBallsPerSpin)
                    {
                        MegaBallPlay = new HashSet<CombinationItem>(MegaBallPlay.Reverse());
                    }

                    if (MegaBallPlay.Count < 1)
                    {
                        MegaBallPlay = new HashSet<CombinationItem>(MegaBallPlay.Reverse());
                    }

                    if (BallsBag.Count < 1)
                    {
                        BallsBag = new ObservableCollection<CombinationItem>(BallsBag.Reverse());
                    }
                }
                else
                {
                    MegaBallPlay = new HashSet<CombinationItem>(MegaBallPlay.Reverse());
                    BallsBag = new ObservableCollection<CombinationItem>(BallsBag.Reverse());
                }
            }
        }

        /// <summary>
        /// Any rule notation toggled while this board is loaded resets the whole board through
        /// ClearGame.
        /// </summary>
        void Value_OnIsAppliedChanged(object sender, EventArgs e)
        {
            ClearGame();
        }

        #endregion

        /// <summary>The balls the page picks: main balls or mega balls</summary>
        public ItemType ItemType { get; set; }

        /// <summary>The name of the pool the combination goes to</summary>
        public string PoolName { get; set; }
    }
}
