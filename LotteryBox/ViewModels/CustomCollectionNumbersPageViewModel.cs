/*
 * Builds the state for a page that shows one custom collection's number combinations as balls and
 * lets the user clear them, open a popup for one, add a combination or remove one. The constructor
 * turns each stored combination into a ball list, removes duplicates (sorting first for
 * DailyKiniguess games), resolves the game info, and wraps the result in a CombinationItem. That
 * item's sub, main and mega ball sets are exposed as BallsBag, MainBallPlay and MegaBallPlay.
 * UpdateBag and RemoveBall edit the collection's Combinations list in place and then call
 * UpdateItem. Sound cues differ for DailyKiniplay games and for all other games.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using LotteryKit;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Enums;
using LotteryBox.Pages;
using LotteryBox.IContracts;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Extensions;
using LotteryBox.Data.Models;
using LotteryBox.Pages.PopupPages.CustomCollectionListPopupPages;

namespace LotteryBox.ViewModels
{
    public partial class CustomCollectionNumbersPageViewModel : ViewModelBase
    {
        #region Members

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

        INavigation _navigation;
        ObservableCollection<CombinationItem> _BallsBag;
        HashSet<CombinationItem> _MainBallPlay;
        HashSet<CombinationItem> _MegaBallPlay;
        IAudioService _AudioPlayer;
        CustomCollectionItem _CustomCollectionItem;

        #endregion

        #region Constructor

        /// <summary>
        /// When customCollectionItem is null, nothing is assigned, not even navigation or the audio
        /// player, so the other methods expect a view model built from a non-null collection.
        /// </summary>
        public CustomCollectionNumbersPageViewModel(CustomCollectionItem customCollectionItem, INavigation navigation)
        {
            if (customCollectionItem != null)
            {
                _CustomCollectionItem = customCollectionItem;
                _navigation = navigation;
                var collectionNumbers = _CustomCollectionItem.Combinations.Select(c => c.Balls.ToObservableCollection())?.ToList();

                // Sorting with BallsComparer happens only for DailyKiniguess games; it sets the
                // order before Distinct, which keeps the first of each group of equal lists, while
                // other game types keep their stored order.
                if (_CustomCollectionItem.GameDetail.Info.Type == GameType.DailyKiniguess)
                    collectionNumbers.Sort(new BallsComparer());

                // ListComparer<Number> compares whole ball lists, so combinations holding the same
                // balls collapse into one; for example, three stored combinations of which two are
                // equal give two entries.
                var newCollection = collectionNumbers.Distinct(new ListComparer<Number>()).ToObservableCollection();

                // Looks up game info by the guesser type and blocks on the async call through
                // Result; a null result makes the CombinationItem fall back to the collection's
                // own Info.
                var gameType = LotteryKit.Games.GetInfoWithTypeAsync(_CustomCollectionItem.GameDetail.Info.GuesserType).Result;
                // Takes the first ball group in which more than one entry equals -1; it is null
                // when no group matches or when no game info was found.
                var matchBalls = gameType?.Balls.Where(g => g.Ball.Where(f => f == -1)?.Count() > 1)?.FirstOrDefault();

                // True only when the game type maps to PredictCombination or Combination.
                var combinationType = new List<CombinationType>()
                {
                    CombinationType.PredictCombination,
                    CombinationType.Combination
                }.Contains(_CustomCollectionItem.GameDetail.Info.Type.ToCombinationType());

                // The matched ball group is passed only when the guesser type is not None and the
                // combination check holds; otherwise CombinationItem receives null for it.
                var ball = _CustomCollectionItem.GameDetail.Info.GameType.GuesserType != GameType.None && combinationType ? matchBalls : null;

                CombinationItem = new CombinationItem(gameType ?? _CustomCollectionItem.GameDetail.Info, ball, newCollection);
                // These three properties hold the collections CombinationItem exposes at this
                // point, so they must be reassigned whenever CombinationItem is replaced, as
                // ClearGame does.
                BallsBag = CombinationItem.SubCombinationBalls;
                MainBallPlay = CombinationItem.MainBagCombinationBalls;
                MegaBallPlay = CombinationItem.MegaBallCombinationBalls;
                _AudioPlayer = DependencyService.Get<IAudioService>();

                if (_CustomCollectionItem.GameDetail.Info.Type == GameType.DailyKiniplay)
                    _AudioPlayer.SetSound(AudioItemEnums.Sound1.GetPath(), 0);
            }
        }

        #endregion

        #region Bindable Properties

        /*
            ObservableCollection of type CombinationItem. 
            Property for all the combinations in the bag.
        */
        public ObservableCollection<CombinationItem> BallsBag
        {
            get { return _BallsBag; }
            set { SetProperty(ref _BallsBag, value); }
        }

        /*
            HashSet of type CombinationItem. 
            Property for main ball set by the user.
        */
        public HashSet<CombinationItem> MainBallPlay
        {
            get { return _MainBallPlay; }
            set { SetProperty(ref _MainBallPlay, value); }
        }

        /*
            HashSet of type CombinationItem. 
            Property for mega ball set by the user.
        */
        public HashSet<CombinationItem> MegaBallPlay
        {
            get { return _MegaBallPlay; }
            set { SetProperty(ref _MegaBallPlay, value); }
        }

        /*
            AudioService.
            Property for Sound Plugin
        */
        public IAudioService AudioPlayer
        {
            get { return _AudioPlayer; }
            set { SetProperty(ref _AudioPlayer, value); }
        }

        public CustomCollectionItem CustomCollectionItem
        {
            get => _CustomCollectionItem;
            set => _CustomCollectionItem = value;
        }

        public CombinationItem CombinationItem
        {
            get { return _CombinationItem; }
            set { SetProperty(ref _CombinationItem, value); }
        }

        public bool IsShowControls
        {
            get { return _IsShowControls; }
            set { SetProperty(ref _IsShowControls, value); }
        }

        public string Message
        {
            get { return _Message; }
            set { SetProperty(ref _Message, value); }
        }

        public GameInfo GameInformation
        {
            get { return _GameInformation; }
            set { SetProperty(ref _GameInformation, value); }
        }

        public GameRule GameRule
        {
            get { return _GameRule; }
            set { SetProperty(ref _GameRule, value); }
        }

        public CombinationType CombinationType
        {
            get { return _CombinationType; }
            set { SetProperty(ref _CombinationType, value); }
        }

        public HistoryItem OwnCombinationLineItem
        {
            get { return _OwnCombinationLineItem; }
            set { SetProperty(ref _OwnCombinationLineItem, value); }
        }

        public bool IsAddToCustomPool
        {
            get { return _IsAddToCustomPool; }
            set { SetProperty(ref _IsAddToCustomPool, value); }
        }
        public IPoolItemDetail SelectedPoolItemDetail
        {
            get { return _SelectedPoolItemDetail; }
            set { SetProperty(ref _SelectedPoolItemDetail, value); }
        }

        public AudioSettings AudioSetting
        {
            get => _AudioSetting;
            set => SetProperty(ref _AudioSetting, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the displayed CombinationItem is reset; _CustomCollectionItem.Combinations is not
        /// touched, so the stored collection keeps its combinations.
        /// </summary>
        public void ClearGame()
        {
            if (_CustomCollectionItem.GameDetail.Info.Type == GameType.DailyKiniplay)
                _AudioPlayer.SetSound(AudioItemEnums.Sound6.GetPath(), 0);

            else
            {
                // For games other than DailyKiniplay, the sound is loaded for the current theme
                // and given its label before Play is called.
                _AudioPlayer.LoadSound(AppPalette.CurrentTheme, AudioItemEnums.Sound5.GetPath(), 0);
                _AudioPlayer.SetLabel(AppPalette.CurrentTheme, AudioItemEnums.Sound5.GetPath(), "Fade");
                _AudioPlayer.Play();
            }

            // The new CombinationItem is built from the game info alone, with no ball argument and
            // no combinations.
            CombinationItem = new CombinationItem(CombinationItem.GameInfo);
            BallsBag = CombinationItem.SubCombinationBalls;
            MainBallPlay = CombinationItem.MainBagCombinationBalls;
            MegaBallPlay = CombinationItem.MegaBallCombinationBalls;
        }

        /*
            Tapping on a cell gesture trigger.
        */
        public async void GridViewTappedItem(CombinationItem combinationItem)
        {
            // The popup is built before the sound is set; when GetPage returns null, the
            // DailyKiniplay sound still plays but nothing is pushed.
            var page = await GetPage(combinationItem);

            if (_CustomCollectionItem.GameDetail.Info.Type == GameType.DailyKiniplay)
                _AudioPlayer.SetSound(AudioItemEnums.Sound2.GetPath(), 0);

            if (page != null)
                await _navigation.PushPopupAsync(page);
        }

        /*
            Triggered when the ball bag is tapped.
            Saves ball in the bag.
        */
        public void UpdateBag(CombinationItem item)
        {
            // ConvertToBalls fills collectionNumbers from the tapped item; unlike in the
            // constructor, the lists are sorted here for every game type before duplicates are
            // removed.
            _CustomCollectionItem.ConvertToBalls(item, out List<IEnumerable<Number>> collectionNumbers);
            collectionNumbers.Sort(new BallsComparer());
            var combination = new Combination(collectionNumbers.Distinct(new ListComparer<Number>()).ToObservableCollection(), CombinationType.MyPickedCombination);

            // This overwrites the MyPickedCombination type given to the constructor with the type
            // mapped from the game type.
            combination.CombinationType = _CustomCollectionItem.GameDetail.Info.Type.ToCombinationType();
            // The combination is appended without checking whether an equal one is already in
            // Combinations.
            _CustomCollectionItem.Combinations.Add(combination);

            UpdateItem();
        }

        public void RemoveBall(CombinationItem item)
        {
            // Finds the first combination equal to the item's Combination; the index is -1 when
            // the collection, its list or a match is missing, and then nothing is removed but
            // UpdateItem still runs.
            var comIndex = _CustomCollectionItem?.Combinations?.FindIndex(c => c.Equals(item.Combination)) ?? -1;
            
            if (comIndex != -1)
                _CustomCollectionItem.Combinations.RemoveAt(comIndex);

            UpdateItem();
        }

        #endregion
    }
}
