/*
 * Backs the pools page: it lists the stored pools, filtered to one game, and offers commands that
 * open the pages acting on a pool. Picking a pool in the list sets SelectedPoolItem from its Entry
 * and opens the pool popup, and removing that pool from PoolBag clears the pick. Saving a pool or
 * choosing a new primary game clears IsInitialized. OnAppearing reloads the pools and their
 * counts.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.Pages.Members;
using LotteryBox.Pages.Primary_Game;
using LotteryBox.ViewModels.Primary_Game;
using LotteryBox.Views.Pages;
using Xamarin.Forms;

namespace LotteryBox.ViewModels.Pools
{
    /// <summary>
    /// The pools page: the stored pools, the pool picked in the list, and the actions on it (edit, draw, delete, share, its notifications)
    /// </summary>
    public class PoolsPageViewModel : PoolListNoPrimaryGameSelectionViewModel
    {
        /// <summary>Sent by the pool forms once a pool is saved</summary>
        public const string PoolSavedMessage = "PoolSaved";

        INavigation _PageNavigation;
        bool _IsInitialized;
        bool _NeedsClose;
        bool _OpenPoolPopup;
        PoolItem _SelectedPoolItem;
        PoolCountInfo _PoolCount;

        public PoolsPageViewModel(INavigation navigation, GameType gameType, bool needsClose)
            : this(navigation, null, gameType, needsClose)
        {
        }

        /// <summary>
        /// Both constructors end here; the shorter one passes no game name.
        /// </summary>
        public PoolsPageViewModel(INavigation navigation, string gameName, GameType gameType, bool needsClose)
            : base(navigation, false, gameType, gameName)
        {
            _PageNavigation = navigation;
            NeedsClose = needsClose;
            OrganicDrawTitle = "Organic Draw";
            SimulatedDrawTitle = "Simulated Draw";
            // The organic draw is the one first shown.
            CurrentTheme = OrganicDrawTitle;

            // Modal pages are wrapped in a NavigationPage so they get their own navigation stack.
            AddPoolCommand = new Command(async () => await _PageNavigation.PushModalAsync(new NavigationPage(new CreateHistoricalPoolPage(PageType.Create))));

            PropertyChanged += (s, e) =>
            {
                // The popup follows the pick: a null pick clears SelectedPoolItem and closes the
                // popup.
                if (e.PropertyName == nameof(SelectedPoolItemDetail))
                {
                    SelectedPoolItem = SelectedPoolItemDetail?.Entry;
                    OpenPoolPopup = SelectedPoolItemDetail != null;
                }
            };
            PoolBag.CollectionChanged += async (s, e) =>
            {
                // A pick whose pool has left the list is dropped, which through the handler above
                // also closes the popup.
                if (SelectedPoolItemDetail != null && !PoolBag.Contains(SelectedPoolItemDetail))
                    SelectedPoolItemDetail = null;
                // Counts are fetched again only for removals; OnAppearing fetches them itself
                // after replacing the list.
                if (e.Action == NotifyCollectionChangedAction.Remove)
                    PoolCount = await App.Database.GetPoolCountInfo();
            };
            // Only IsInitialized changes here; the pools are read again in OnAppearing, which sets
            // it back to true.
            MessagingCenter.Subscribe<PoolItem>(this, PoolSavedMessage, _ => IsInitialized = false);

            // The pools page shows the pools of the primary game, once one is chosen
            if (gameType == GameType.None && gameName == null)
                GameName = SelectPrimaryGamePageViewModel.PrimaryGame;
            // A new primary game replaces the filter, even when the page was opened for a given
            // game.
            MessagingCenter.Subscribe<SelectPrimaryGamePageViewModel, string>(this, SelectPrimaryGamePageViewModel.PrimaryGameChangedMessage, (s, name) => { GameName = name; IsInitialized = false; });

            // The page is kept in App.SelectPrimaryGamePage as it is pushed.
            PrimaryGameCommand = new Command(async () => await _PageNavigation.PushAsync(App.SelectPrimaryGamePage = new SelectPrimaryGamePage()));
            AddMemberCommand = new Command(async () => await _PageNavigation.PushAsync(new AddMemberPage()));
            MembersCommand = new Command<PoolItemDetail>(async pool => await _PageNavigation.PushModalAsync(new NavigationPage(new PoolMembersPage(pool, null, null))));
            AddMembersCommand = new Command<PoolItemDetail>(async pool => await _PageNavigation.PushAsync(new AddMemberToPoolPage(pool)));
            EmailMembersCommand = new Command(async () => await _PageNavigation.PushAsync(new EmailMembersPage()));
            ShareCommand = new Command<PoolItemDetail>(async pool => await SharePool(pool));
            // Setting SwipeCommand to Promotions makes ModifyPool push the pool's notifications
            // page.
            PromotionsCommand = new Command<PoolItemDetail>(async pool => { pool.SwipeCommand = "Promotions"; await ModifyPool.ExecuteAsync(pool); });
            InviteMembersCommand = new Command<PoolItemDetail>(async pool =>
            {
                var page = new FeedMembersPage();
                ((FeedMembersPageViewModel)page.BindingContext).SelectedPoolItemDetail = pool;
                await _PageNavigation.PushAsync(page);
            });
        }

        public bool IsInitialized { get => _IsInitialized; set => SetProperty(ref _IsInitialized, value); }

        /// <summary>The page is shown to pick a pool: a picked pool opens in the pool popup</summary>
        public bool NeedsClose { get => _NeedsClose; set => SetProperty(ref _NeedsClose, value); }

        public bool OpenPoolPopup { get => _OpenPoolPopup; set => SetProperty(ref _OpenPoolPopup, value); }

        public PoolItem SelectedPoolItem { get => _SelectedPoolItem; set => SetProperty(ref _SelectedPoolItem, value); }

        public PoolCountInfo PoolCount { get => _PoolCount; set => SetProperty(ref _PoolCount, value); }

        /// <summary>The kinds of draw a pool can run: organic (drawn here) or simulated (the wheel)</summary>
        public List<string> DrawTypes => new List<string> { OrganicDrawTitle, SimulatedDrawTitle };

        public ICommand AddPoolCommand { get; }

        public ICommand PrimaryGameCommand { get; }

        public ICommand AddMemberCommand { get; }

        public ICommand MembersCommand { get; }

        public ICommand AddMembersCommand { get; }

        public ICommand EmailMembersCommand { get; }

        public ICommand InviteMembersCommand { get; }

        public ICommand ShareCommand { get; }

        public ICommand PromotionsCommand { get; }

        /// <summary>Loads the stored pools and their counts</summary>
        public async void OnAppearing()
        {
            IsInitialized = true;
            IsBusy = true;
            // With no GameName every pool is kept; with GameName "Pick 3" only the pools whose
            // GameName is "Pick 3" stay.
            PoolBag.ReplaceRange((await App.Database.GetPoolItemDetails()).Where(p => GameName == null || p.GameName == GameName));
            PoolCount = await App.Database.GetPoolCountInfo();
            // HasElements is taken after the filter, so pools of other games do not count.
            HasElements = PoolBag.Any();
            IsBusy = false;
        }
    }
}
