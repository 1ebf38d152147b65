/*
 * Backs a page that lists the available games and the custom collections saved for the chosen
 * game. The games list starts with one titled header entry, and LoadGames appends one entry per
 * stored game rule whose UUID is not listed yet. Choosing an entry that is not titled, through
 * SelectedGame, runs SelectGame. SelectGame fetches that game's rule and purchase, makes the game
 * current in GameInfoManager, updates the game properties and reloads the collections.
 * LoadCollections does nothing until GameName has been set.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Xamarin.Forms;

using LotteryKit;
using LotteryBox.Models;
using LotteryBox.Helpers;
using LotteryBox.Enums;
using LotteryBox.Pages;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Pages.PopupPages.CustomCollectionListPopupPages;
using LotteryBox.Data.Models;
using LotteryBox.Data.Repositories;

namespace LotteryBox.ViewModels
{
    public class CustomGameCollectionPageViewModel : ViewModelBase
    {
        #region Members

        PoolItemDetail _SelectedPoolItemDetail;
        INavigation _Navigation;
        bool _HasElements;
        string _CollectionCount;
        string _GameName;
        GameInfo _GameInformation;
        GameRule _GameRule;
        ObservableRangeCollection<SettingsItem> _GamesBag;
        ObservableRangeCollection<CustomCollectionItem> _CustomCollectionBag;
        string _CurrentTheme;
        bool _ActivePools;
        GameType _SelectedGameType;

        #endregion

        #region Constructor

        public CustomGameCollectionPageViewModel(INavigation Navigation, GameType gameType = GameType.None, string gameName = null)
        {
            _Navigation = Navigation;

            // The collection is created once here so that LoadCollections can refill it with
            // ReplaceRange instead of replacing it.
            CustomCollectionBag = new ObservableRangeCollection<CustomCollectionItem>();

            // The only initial entry is titled, and SelectedGame ignores titled entries, so
            // choosing it loads nothing.
            GamesBag = new ObservableRangeCollection<SettingsItem>()
            { 
                new SettingsItem(SettingEnums.General, SettingEnums.AboutScreen)
                {
                    IsTitled = IsTitledType.IsTitled
                }
            };
        }

        #endregion

        #region Bindable Properties

        /*
           Observable collection 
           of CustomCollectionItem type. 
       */
        public ObservableRangeCollection<CustomCollectionItem> CustomCollectionBag
        {
            get { return _CustomCollectionBag; }
            set { SetProperty(ref _CustomCollectionBag, value); }
        }

        /*
           Current theme
           to be used for
           background color.
       */
        public string CurrentTheme
        {
            get { return _CurrentTheme; }
            set { SetProperty(ref _CurrentTheme, value); }
        }

        public bool ActivePools
        {
            get { return _ActivePools; }
            set { SetProperty(ref _ActivePools, value); }
        }

        public GameType SelectedGameType
        {
            get { return _SelectedGameType; }
            set { SetProperty(ref _SelectedGameType, value); }
        }

        public PoolItemDetail SelectedPoolItemDetail
        {
            get { return _SelectedPoolItemDetail; }
            set { SetProperty(ref _SelectedPoolItemDetail, value); }
        }

        public bool HasElements
        {
            get { return _HasElements; }
            set { SetProperty(ref _HasElements, value); }
        }

        public string CollectionCount
        {
            get { return _CollectionCount; }
            set { SetProperty(ref _CollectionCount, value); }
        }

        public string GameName
        {
            get { return _GameName; }
            set { SetProperty(ref _GameName, value); }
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

        public ObservableRangeCollection<SettingsItem> GamesBag
        {
            get { return _GamesBag; }
            set { SetProperty(ref _GamesBag, value); }
        }

        #endregion

        #region Methods

        SettingsItem _SelectedGame;

        /// <summary>The game chosen among the games: it becomes the pick pages' current game, and its collections are listed</summary>
        public SettingsItem SelectedGame
        {
            get { return _SelectedGame; }
            // SelectGame runs only when SetProperty reports a change, the value is not null and
            // the entry is not titled; selecting the same entry again does nothing.
            set { if (SetProperty(ref _SelectedGame, value) && value != null && value.IsTitled != IsTitledType.IsTitled) SelectGame(value.Name); }
        }

        /// <summary>The games to choose from (the standard games and the custom games), then the chosen game's collections</summary>
        public async void LoadGames(AppDataRepository repository)
        {
            // Entries are matched by rule UUID against existing names, so calling LoadGames again
            // adds no duplicates.
            foreach (var rule in await App.Database.GetGameRules())
                if (!GamesBag.Any(g => g.Name == rule.UUID))
                    GamesBag.Add(new SettingsItem { Name = rule.UUID });

            // Collections load only after all rules are listed, and nothing loads while no game
            // has been chosen.
            LoadCollections(repository);
        }

        async void SelectGame(string gameName)
        {
            var gameRule = await App.Database.GetGameRuleAsync(gameName);
            // When no purchase is stored for the game, a new Purchase is used instead, carrying
            // the game name and the rule's game type.
            var purchase = await App.Database.PurchaseByGameName(gameName) ?? new Purchase { GameName = gameName, GameType = gameRule.GameType };
            // This must run before CurrentGameInfo is read below, so that it returns the game just
            // set.
            GameInfoManager.SetCurrentGame(gameRule, purchase);
            GameRule = gameRule;
            GameInformation = GameInfoManager.CurrentGameInfo;
            SelectedGameType = (GameType)gameRule.GameType;
            // GameName is set before LoadCollections because that method reads it and returns
            // early while it is null.
            GameName = gameName;
            // This uses a new repository on the app's current connection, not the one given to
            // LoadGames.
            LoadCollections(new AppDataRepository(App.CurrentSqliteConnection));
        }

        void LoadCollections(AppDataRepository repository)
        {
            if (GameName == null)
                return;

            // ReplaceRange swaps the contents of the existing bound collection in place.
            CustomCollectionBag.ReplaceRange(repository.GetCustomCollectionItems(GameName));
            HasElements = CustomCollectionBag.Count > 0;
            // For example, a game named X with three saved collections gives "X: 3 collection(s)".
            CollectionCount = $"{GameName}: {CustomCollectionBag.Count} collection(s)";
        }

        /// <summary>The plays of the collection that the user buys</summary>
        public CustomGameCollection CustomGameCollection { get; } = new CustomGameCollection();

        /// <summary>Buys the collection's plays: the app store stand-in sells nothing, so no play is bought</summary>
        public Task ProcessPurchases() => Task.CompletedTask;

        #endregion
    }
}
