/*
 * Holds the state for a favorites page. It loads saved Powerball plays from the local database
 * into FavoritesLineItemBag and exposes their count and the empty state for binding. The
 * constructor stores the navigation object and starts LoadFavorites without awaiting it, so the
 * list, NoDataFound and CollectionCount appear after construction returns. Most other properties
 * are plain bindable values that store what they are given and call onPropertyChanged.
 */
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class FavoritesViewModel : ViewModelBase, IFavoritesViewModel
    {
        INavigation _Navigation;
        HistoryItem _OwnCombinationLineItem;
        ObservableCollection<Item> _BallCollectionBag;
        ObservableRangeCollection<HistoryItem> _FavoritesLineItemBag;
        WinningLineItem _CurrentLineItem;
        bool _NoDataFound;
        /// <summary>
        /// Within this class, only Clear writes this value, resetting it to 0.
        /// </summary>
        int _Counter;
        /// <summary>
        /// Holds display text such as "Combinations(4)", built by UpdateCollectionCount.
        /// </summary>
        string _CollectionCount;
        IGameItemDetail _SelectedGameItemDetail;
        string _GameRuleText;
        string _MegaBallEntryCaption;
        bool _NeedsMegaBallEntry;
        bool _NeedsMegaBallEntry2;
        bool _NeedsBallNumber6Entry;
        bool _HasBonusBall;
        bool _IsDailyDerby;
        bool _IsOtherGame;
        string _SelectedDataType;
        GameInfo _GameInformation;
        GameRule _GameRule;
        string _Message;
        ObservableRangeCollection<SettingsItem> _GamesBag;
        INavigation _PageNavigation;
        bool _CanShowCardView;
        IiOSSound _SoundPlayer;

        public ObservableRangeCollection<SettingsItem> GamesBag
        {
            get
            {
                return _GamesBag;
            }
            set
            {
                _GamesBag = value;
                onPropertyChanged();
            }
        }
        /// <summary>
        /// Reads and writes _PageNavigation. The constructor stores its navigation argument here.
        /// </summary>
        public INavigation Navigation
        {
            get
            {
                return _PageNavigation;
            }

            set
            {
                _PageNavigation = value;
                onPropertyChanged();
            }
        }
        public bool CanShowCardView
        {
            get
            {
                return _CanShowCardView;
            }

            set
            {
                _CanShowCardView = value;
                onPropertyChanged();
            }
        }

        public string SelectedDataType
        {
            get
            {
                return _SelectedDataType;
            }

            set
            {
                _SelectedDataType = value;
                onPropertyChanged();
            }
        }

        public GameInfo GameInformation
        {
            get
            {
                return _GameInformation;
            }

            set
            {
                _GameInformation = value;
                onPropertyChanged();
            }
        }

        public GameRule GameRule
        {
            get
            {
                return _GameRule;
            }

            set
            {
                _GameRule = value;
                onPropertyChanged();
            }
        }

        public bool IsDailyDerby
        {
            get
            {
                return _IsDailyDerby;
            }

            set
            {
                _IsDailyDerby = value;
                onPropertyChanged();
            }
        }

        public bool IsOtherGame
        {
            get
            {
                return _IsOtherGame;
            }

            set
            {
                _IsOtherGame = value;
                onPropertyChanged();
            }
        }

        public ObservableCollection<Item> BallCollectionBag
        {
            get
            {
                return _BallCollectionBag;
            }
            set
            {
                _BallCollectionBag = value;
                onPropertyChanged();
            }
        }

        public WinningLineItem CurrentLineItem
        {
            get
            {
                return _CurrentLineItem;
            }

            set
            {
                _CurrentLineItem = value;
                onPropertyChanged();
            }
        }

        public int Counter
        {
            get
            {
                return _Counter;
            }

            set
            {
                _Counter = value;
                onPropertyChanged();
            }
        }

        public string CollectionCount
        {
            get
            {
                return _CollectionCount;
            }

            set
            {
                _CollectionCount = value;
                onPropertyChanged();
            }
        }

        public bool NoDataFound
        {
            get
            {
                return _NoDataFound;
            }

            set
            {
                _NoDataFound = value;
                onPropertyChanged();
            }
        }

        public string Message
        {
            get
            {
                return _Message;
            }

            set
            {
                _Message = value;
                onPropertyChanged();
            }
        }

        public IGameItemDetail SelectedGameItemDetail
        {
            get
            {
                return _SelectedGameItemDetail;
            }

            set
            {
                _SelectedGameItemDetail = value;
                onPropertyChanged();
            }
        }

        public ObservableRangeCollection<HistoryItem> FavoritesLineItemBag
        {
            get
            {
                return _FavoritesLineItemBag;
            }

            set
            {
                _FavoritesLineItemBag = value;
                onPropertyChanged();
            }
        }

        public HistoryItem OwnCombinationLineItem
        {
            get
            {
                return _OwnCombinationLineItem;
            }

            set
            {
                _OwnCombinationLineItem = value;
                onPropertyChanged();
            }
        }

        public string GameRuleText
        {
            get
            {
                return _GameRuleText;
            }

            set
            {
                _GameRuleText = value;
                onPropertyChanged();
            }
        }
        /// <summary>
        /// This is an auto-property, so assigning it raises no change notification. A bound view
        /// sees only the value present when it reads the binding.
        /// </summary>
        public Color MegaBallEntryBackground { get; set; }

        public string MegaBallEntryCaption
        {
            get
            {
                return _MegaBallEntryCaption;
            }

            set
            {
                _MegaBallEntryCaption = value;
                onPropertyChanged();
            }
        }

        /// <summary>
        /// This is one of several game-shape flags, along with NeedsMegaBallEntry2,
        /// NeedsBallNumber6Entry, HasBonusBall, IsDailyDerby and IsOtherGame, that this class only
        /// stores and announces. LoadFavorites does not read any of them.
        /// </summary>
        public bool NeedsMegaBallEntry
        {
            get
            {
                return _NeedsMegaBallEntry;
            }

            set
            {
                _NeedsMegaBallEntry = value;
                onPropertyChanged();
            }
        }

        public bool NeedsMegaBallEntry2
        {
            get
            {
                return _NeedsMegaBallEntry2;
            }

            set
            {
                _NeedsMegaBallEntry2 = value;
                onPropertyChanged();
            }
        }

        public bool NeedsBallNumber6Entry
        {
            get
            {
                return _NeedsBallNumber6Entry;
            }

            set
            {
                _NeedsBallNumber6Entry = value;
                onPropertyChanged();
            }
        }

        /// <summary>
        /// Like MegaBallEntryBackground, this auto-property does not notify bound views when it
        /// changes.
        /// </summary>
        public Color MegaPlaceHolderColor { get; set; }

        public bool HasBonusBall
        {
            get
            {
                return _HasBonusBall;
            }

            set
            {
                _HasBonusBall = value;
                onPropertyChanged();
            }
        }

        public IiOSSound SoundPlayer
        {
            get
            {
                return _SoundPlayer;
            }

            set
            {
                // Unlike the other setters here, this one does not call onPropertyChanged.
                _SoundPlayer = value;
            }
        }
        /// <summary>
        /// navigation is the page's INavigation object. LoadFavorites starts here and keeps running
        /// after the constructor returns.
        /// </summary>
        public FavoritesViewModel(INavigation navigation)
        {
            Navigation = navigation;
            AppHelpers.WriteLog($"Called {nameof(FavoritesViewModel)} Constructor");
            LoadFavorites();
        }

        /// <summary>The plays kept as favorites (kept, not in the bet bucket) of the game</summary>
        private async void LoadFavorites()
        {
            // The game type is fixed to Powerball and passed as its int value. The false flag
            // selects the subset described in the summary above.
            var plays = await App.Database.GetLotteryItemsAsync((int)Data.Enums.GameType.Powerball, false);
            // This builds a new collection instead of filling the old one, so a bound list sees it
            // through this property's change notification. Only Id, the five balls and MegaBall1
            // (as MegaBallNumber) are copied, and other HistoryItem fields keep their defaults.
            FavoritesLineItemBag = new ObservableRangeCollection<HistoryItem>(plays.Select(p => new HistoryItem
            {
                Id = p.Id, BallNumber1 = p.Ball1, BallNumber2 = p.Ball2, BallNumber3 = p.Ball3, BallNumber4 = p.Ball4, BallNumber5 = p.Ball5, MegaBallNumber = p.MegaBall1,
            }));
            // This is taken from the database result, not from the new collection, but the two
            // counts agree because the collection holds one item per play.
            NoDataFound = plays.Count == 0;
            // This must follow the assignment above, because UpdateCollectionCount reads
            // FavoritesLineItemBag.Count and that property is null before the first load.
            UpdateCollectionCount();
        }

        private void UpdateCollectionCount()
        {
            // For example, three favorites give "Combinations(3)". The text is rebuilt only when
            // this method runs, not when the collection changes later.
            CollectionCount = $"Combinations({FavoritesLineItemBag.Count})";
        }

        /// <summary>
        /// Resets only Counter to 0. The favorites list, count text and flags keep their values.
        /// </summary>
        public void Clear()
        {
            Counter = 0;
        }
    }
}
