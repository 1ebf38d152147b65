/*
 * Backs a page for entering a Daily Derby play. The constructor records the navigation, game,
 * combination type and selected pool detail, then works out the pool name, which may prompt the
 * user. The first read of Plays creates a single quick-pick play from the current game rule, and
 * Previews formats the checked play's numbers for display. Clear resets only the entered line item
 * and the data type label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using Xamarin.Forms;

using LotteryBox.Models;
using LotteryBox.Data;
using LotteryBox.IContracts;

namespace LotteryBox.ViewModels
{
    public class AddDailyDerbyPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The assignments run before GetPoolName because it reads the _CombinationType and
        /// _SelectedPoolItemDetail backing fields; calling it earlier would make it see those
        /// fields unset. The constructor returns before any prompt finishes, so PoolName may arrive
        /// later through its change notification.
        /// </summary>
        public AddDailyDerbyPageViewModel(INavigation navigation, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
        {
            OwnCombinationLineItem = new Models.HistoryItem();

            _Navigation = navigation;
            SelectedDataType = "Standard History";
            CurrentGame = currentGame;
            AudioSetting = SettingsHelper.Instance.AudioSetting;
            AudioPlayer = DependencyService.Get<IAudioService>();
            SelectedPoolItemDetail = selectedPoolItemDetail;
            IsAddToCustomPool = isAddToCustomPool;
            CombinationType = combinationType;
            // IsCustomRange is true only for CustomRangeBag; every other combination type sets it
            // to false.
            if(combinationType == CombinationType.CustomRangeBag)
            {
                IsCustomRange = true;
            }
            else
            {
                IsCustomRange = false;
            }
            GetPoolName();
        }

        #region Properties
        private HistoryItem _OwnCombinationLineItem;
        private INavigation _Navigation;
        private string _SelectedDataType;
        private string _PoolName;
        private AudioSettings _AudioSetting;
        #endregion

        #region Methods
        /// <summary>
        /// Picks the name in three cases: an existing custom range pool keeps its stored name, a
        /// new custom range asks the user through a prompt, and any other combination type gets the
        /// fixed quick pick label. It is async void so the constructor can start it without waiting
        /// for it.
        /// </summary>
        async void GetPoolName()
        {
            if (_CombinationType == CombinationType.CustomRangeBag)
            {
                if (_SelectedPoolItemDetail != null)
                {
                    PoolName = _SelectedPoolItemDetail.CustomPoolName;
                }
                else
                {
                    // DisplayPromptAsync returns null when the prompt is cancelled, so PoolName
                    // can end up null here.
                    PoolName = await Page.DisplayPromptAsync("Pool Name", "Enter A custom name");
                }
            }
            else
            {
                PoolName = "Custom Quick Pick";
            }
        }
        #endregion

        #region Service
        IAudioService _AudioPlayer;
        IPoolItemDetail _SelectedPoolItemDetail;
        bool _IsAddToCustomPool;
        CombinationType _CombinationType;
        #endregion
        #region Bindings
        public IAudioService AudioPlayer
        {
            set { SetProperty(ref _AudioPlayer, value); }
        }

        public HistoryItem OwnCombinationLineItem
        {
            set { SetProperty(ref _OwnCombinationLineItem, value); }

        }

        public string SelectedDataType
        {
            set { SetProperty(ref _SelectedDataType, value); }
        }

        public string PoolName
        {
            set { SetProperty(ref _PoolName, value); }
        }

        public AudioSettings AudioSetting
        {
            set { SetProperty(ref _AudioSetting, value); }
        }

        public IPoolItemDetail SelectedPoolItemDetail
        {
            set { SetProperty(ref _SelectedPoolItemDetail, value); }
        }

        public bool IsAddToCustomPool
        {
            set { SetProperty(ref _IsAddToCustomPool, value); }
        }

        public CombinationType CombinationType
        {
            set { SetProperty(ref _CombinationType , value); }
        }
        #endregion
        /// <summary>
        /// Leaves PoolName, the game and the pool settings untouched, so the page can enter another
        /// line into the same pool.
        /// </summary>
        public void Clear()
        {
            OwnCombinationLineItem = new Models.HistoryItem();
                        SelectedDataType = "Standard History";
        }

        #region Daily Derby play
        /// <summary>
        /// Plays fills this on its first read and checks CurrentGameValid only then, so a game that
        /// becomes valid later does not add a play.
        /// </summary>
        ObservableCollection<PoolItemDetail> _Plays;

        /// <summary>Whether the play goes to a custom range pool</summary>
        public bool IsCustomRange { get; set; }

        /// <summary>The current game's information</summary>
        public GameInfo Game => GameInfoManager.CurrentGameInfo;

        /// <summary>Whether the play is made for a Daily Derby game</summary>
        public bool CurrentGameValid => CurrentGame != null && Game?.IsDailyDerby == true;

        /// <summary>The derby chosen, none yet</summary>
        public int? CurrentDerbyNo { get; set; }

        /// <summary>
        /// A fixed list of five labels, exposed to the view as read-only.
        /// </summary>
        public List<string> Pick3Games { get; } = new List<string> { "D1", "D2", "D3", "D4", "D5" };

        /// <summary>The plays to choose from: a quick pick of the game's horses, chosen</summary>
        public ObservableCollection<PoolItemDetail> Plays =>
            _Plays ?? (_Plays = new ObservableCollection<PoolItemDetail>(CurrentGameValid ? new[] { QuickPickPlay() } : new PoolItemDetail[0]));

        PoolItemDetail QuickPickPlay()
        {
            // Uses only the out list of picked numbers and passes the false flag as it stands. For
            // picked horses 3, 7 and 12 the pool number becomes "3,7,12". The play starts checked,
            // so Previews shows it as "3, 7, 12".
            CombinationHelper.PickCombinationNumbers(GameInfoManager.CurrentGameRule, false, out var horses);
            return new PoolItemDetail { PoolNumber = string.Join(",", horses), IsPoolButtonChecked = true };
        }

        /// <summary>The numbers of the chosen play</summary>
        public string Previews => Plays.FirstOrDefault(p => p.IsPoolButtonChecked)?.PoolNumber.Replace(",", ", ");
        #endregion
    }
}
