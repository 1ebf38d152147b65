/*
 * Tracks a player's ball choices for one lottery game screen: a bag of chosen balls plus separate
 * main-ball and mega-ball sets, all matched by ball Number rather than by object instance.
 * ReadData fills the bag from CombinationHelper's random pick for the current game, then sets
 * totals and type on the main thread. GridViewTappedItem sends each tap by combination type:
 * manual taps toggle balls only while controls are shown, and quick-pick taps can flip the
 * controls flag. GameInformation, GameRule, OwnCombinationLineItem and CombinationType are
 * supplied through write-only setters and must be set before ReadData or tapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;

using Xamarin.Forms;


using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    public class CombinationPageViewModel : ViewModelBase
    {
        bool _IsShowControls;
        string _Message;
        CombinationItem _CombinationItem;
        GameInfo _GameInformation;
        GameRule _GameRule;
        HistoryItem _OwnCombinationLineItem;
        CombinationType _CombinationType;

        ObservableCollection<CombinationItem> _BallsBag;
        HashSet<CombinationItem> _MainBallPlay;
        HashSet<CombinationItem> _MegaBallPlay;
        bool _IsAddToCustomPool;
        IPoolItemDetail _SelectedPoolItemDetail;
        AudioSettings _AudioSetting;
        IAudioService _AudioPlayer;

        public ObservableCollection<CombinationItem> BallsBag { set => _BallsBag = value; }

        public HashSet<CombinationItem> MainBallPlay { set => _MainBallPlay = value; }

        public HashSet<CombinationItem> MegaBallPlay { set => _MegaBallPlay = value; }

        public IAudioService AudioPlayer { set => _AudioPlayer = value; }

        public CombinationItem CombinationItem { set => _CombinationItem = value; }

        public bool IsShowControls { set => _IsShowControls = value; }
        
        public string Message { set => _Message = value; }

        public GameInfo GameInformation { set => _GameInformation = value; }

        public GameRule GameRule { set => _GameRule = value; }

        public CombinationType CombinationType { set => _CombinationType = value; }

        public HistoryItem OwnCombinationLineItem { set => _OwnCombinationLineItem = value; }

        public bool IsAddToCustomPool { set => _IsAddToCustomPool = value; }

        public IPoolItemDetail SelectedPoolItemDetail { set => _SelectedPoolItemDetail = value; }

        public AudioSettings AudioSetting { set => _AudioSetting = value; }

        public CombinationPageViewModel()
        {
            _MainBallPlay = new HashSet<CombinationItem>();
            _MegaBallPlay = new HashSet<CombinationItem>();
            _BallsBag = new ObservableCollection<CombinationItem>();
        }

        /// <summary>
        /// Adds the item only when no ball with the same Number is already in the bag, so tapping
        /// ball 7 twice through this method adds it once.
        /// </summary>
        public void UpdateBag(CombinationItem item)
        {
            if (_BallsBag.Any(tc => tc.Number == item.Number))
                return;

            _BallsBag.Add(item);
        }

        /// <summary>
        /// Removes the first bag entry whose Number matches, which may be a different instance from
        /// the one passed; does nothing when no number matches.
        /// </summary>
        public void RemoveBall(CombinationItem item)
        {
            if (!_BallsBag.Any(tc => tc.Number == item.Number))
                return;

            _BallsBag.Remove(_BallsBag.FirstOrDefault(c => c.Number == item.Number));
        }

        /// <summary>
        /// Toggles by Number: a matching stored ball is removed, otherwise the item is added, so a
        /// fresh instance for ball 5 still removes the stored ball 5.
        /// </summary>
        public void UpdateMainBallBag(CombinationItem item)
        {
            if (_MainBallPlay.Any(tc => tc.Number == item.Number))
                _MainBallPlay.Remove(_MainBallPlay.FirstOrDefault(c => c.Number == item.Number));
            else
                _MainBallPlay.Add(item);
        }

        /// <summary>
        /// Same Number-based toggle as the main-ball set, applied to the mega-ball set.
        /// </summary>
        public void UpdateMegaBallBag(CombinationItem item)
        {
            if (_MegaBallPlay.Any(tc => tc.Number == item.Number))
                _MegaBallPlay.Remove(_MegaBallPlay.FirstOrDefault(c => c.Number == item.Number));
            else
                _MegaBallPlay.Add(item);
        }

        /// <summary>
        /// Both sets are replaced with empty ones, and the bag is rebuilt from its same items after
        /// each has IsSelected set to false, so anything else holding those items also sees them
        /// deselected.
        /// </summary>
        public void ClearGame()
        {
            _MainBallPlay = new HashSet<CombinationItem>();
            _MegaBallPlay = new HashSet<CombinationItem>();
            _BallsBag = new ObservableCollection<CombinationItem>(_BallsBag?.Select(tc => { tc.IsSelected = false; return tc; }));
        }

        public void ReadData()
        {
            if (_BallsBag == null)
                _BallsBag = new ObservableCollection<CombinationItem>();

            var totalNumbers = new List<int>();
            // Picks numbers for this game id, including a mega ball when the game uses one;
            // totalNumbers comes back as the full list later summed into TotalSum.
            _CombinationItem = CombinationHelper.PickCombinationNumbers(_GameInformation.GameId, _GameInformation.MegaBallIsUsed, out totalNumbers);

            foreach(var tc in _CombinationItem.AllPickNumbers)
            {
                tc.GameName = _CombinationItem.GameName;
                tc.GameId = _CombinationItem.GameId;
                tc.GameTemplateId = _CombinationItem.GameTemplateId;
                _BallsBag.Add(tc);
            };

            // The dispatch is not awaited, so AllCombinationNumbers, TotalSum and CombinationType
            // may still be unset when ReadData returns.
            Device.InvokeOnMainThreadAsync(() =>
            {
                _CombinationItem.AllCombinationNumbers = totalNumbers;
                _CombinationItem.TotalSum = CombinationHelper.TotalNumbersSum(totalNumbers);
                _CombinationItem.CombinationType = _CombinationType;
            });
        }

        public void GridViewTappedItem(CombinationItem combinationItem)
        {
            if (_CombinationType == CombinationType.Manual)
            {
                // Manual taps are ignored until controls are shown.
                if (!_IsShowControls)
                    return;

                if (_BallsBag.Any(a => a.Number == combinationItem.Number))
                    RemoveBall(combinationItem);
                else
                    UpdateBag(combinationItem);
            }
            else if (_CombinationType == CombinationType.QuickPick)
            {
                // A tap on a ball already in the bag removes it. For example, with only ball 12 in
                // the bag, tapping 12 leaves the count at 0 and flips the controls flag.
                if (_BallsBag.Any(tc => tc.Number == combinationItem.Number))
                {
                    _BallsBag.Remove(_BallsBag.FirstOrDefault(c => c.Number == combinationItem.Number));

                    if (_BallsBag?.Count() == 0)
                        _IsShowControls = !_IsShowControls;

                    return;
                }

                // The position check against the own line's CombinationNumber runs only while
                // controls are hidden, that is, for the first ball; later additions are not
                // checked.
                if (!_IsShowControls && !CombinationHelper.IsValidPositions(_GameRule, _OwnCombinationLineItem.CombinationNumber, combinationItem.Number))
                    return;

                if (!_IsShowControls)
                {
                    _BallsBag.Add(combinationItem);
                    // The first accepted ball turns the controls on.
                    _IsShowControls = !_IsShowControls;
                }
                else
                {
                    _BallsBag.Add(combinationItem);
                }
            }
        }
    }
}
