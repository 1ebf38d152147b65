/*
 * Loads the data for one pool's detail page and exposes it as properties that raise change
 * notifications through the base class. The constructor stores the pool and starts the page in a
 * loading state. LoadResultsAsync then reads the pool's notifications from the local store, fills
 * the history bag, makes sure a manager record exists, fetches current game information and may
 * show a tutorial box. Its finally block moves the page out of the loading state whether those
 * steps succeeded or not.
 */
using LotteryBox.Platform;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Data.Services;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using Xamarin.Forms;
using LotteryBox.Helpers.Extension;
using LotteryBox.Data.Extensions;

namespace LotteryBox.ViewModels
{
    public class PoolMembersPageViewModel2 : ViewModelBase
    {
        #region Fields
        ObservableRangeCollection<ContactItem> _MembersBag;
        IPoolItemDetail _SelectedPoolItemDetail;
        bool _HasNoElements;
        string _CollectionCount;
        bool _IsShowControls;
        string _Message;
        ObservableRangeCollection<HistoryItem> _PoolLineItemBag;
        GameInfo _GameInformation;
        #endregion

        #region Properties
        public ObservableRangeCollection<ContactItem> MembersBag
        {
            get { return _MembersBag; }
            set { _MembersBag = value; OnPropertyChanged(); }
        }
        public IPoolItemDetail SelectedPoolItemDetail
        {
            get { return _SelectedPoolItemDetail; }
            set { _SelectedPoolItemDetail = value; OnPropertyChanged(); }
        }
        public bool HasNoElements
        {
            get { return _HasNoElements; }
            set { _HasNoElements = value; OnPropertyChanged(); }
        }
        public bool IsShowControls
        {
            get { return _IsShowControls; }
            set { _IsShowControls = value; OnPropertyChanged(); }
        }
        public string CollectionCount
        {
            get { return _CollectionCount; }
            set { _CollectionCount = value; OnPropertyChanged(); }
        }
        public string Message
        {
            get { return _Message; }
            set { _Message = value; OnPropertyChanged(); }
        }
        public ObservableRangeCollection<HistoryItem> PoolLineItemBag
        {
            get { return _PoolLineItemBag; }
            set { _PoolLineItemBag = value; OnPropertyChanged(); }
        }
        public GameInfo GameInformation
        {
            get { return _GameInformation; }
            set { _GameInformation = value; OnPropertyChanged(); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Both bags are created here so LoadResultsAsync can fill or clear them without null
        /// checks. The controls stay hidden behind the Loading message until that method's finally
        /// block runs.
        /// </summary>
        public PoolMembersPageViewModel2(IPoolItemDetail pool)
        {
            SelectedPoolItemDetail = pool;

            _MembersBag = new ObservableRangeCollection<ContactItem>();
            _PoolLineItemBag = new ObservableRangeCollection<HistoryItem>();
            BindingContext = pool;
            Message = AppResources.Loading;
            IsShowControls = false;
            HasNoElements = false;
            CollectionCount = string.Empty;
        }
        #endregion

        #region Mehods
        /// <summary>
        /// The steps run strictly in sequence: history items, then the manager check, then game
        /// info, then the tutorial. An exception in any step skips all later ones, so a failed
        /// notification read also leaves the manager check undone.
        /// </summary>
        public async Task LoadResultsAsync()
        {
            try
            {
                var database = await PlatformStore.Instance();
                var findNotifications = await database.GetNotificationsAsync(SelectedPoolItemDetail.PoolName);
                if (findNotifications != null)
                {
                    // Every Number is gathered first and then every Number2, so notifications (5,
                    // 9) and (7, 3) give the list [5, 7, 9, 3].
                    var notificationIds = findNotifications.Select(n => n.Number).ToList();
                    notificationIds.AddRange(findNotifications.Select(n => n.Number2).ToList());

                    // The bag, the store, the pool and the combined number list go to
                    // GenerateHistoryItems, and all the tasks it returns are awaited before moving
                    // on.
                    await Task.WhenAll(_PoolLineItemBag.GenerateHistoryItems(database, SelectedPoolItemDetail, notificationIds));
                }
                else
                {
                    // With no notifications for the pool, items left from an earlier load are
                    // dropped, so HasNoElements becomes true below.
                    _PoolLineItemBag.Clear();
                }
                // Runs on a thread-pool thread but is awaited, so game information is requested
                // only after the manager check finishes.
                await Task.Run(LoadManagers);

                GameInformation = await LotteryApiService.Instance.GetCurrentGameInfo(SelectedPoolItemDetail.GameType);
                // If an earlier step threw, this line is skipped and the flag keeps its previous
                // value.
                HasNoElements = _PoolLineItemBag == null || _PoolLineItemBag.Count == 0;

                // A missing preference record counts the same as a false value, and the same key
                // is passed on to the box configuration.
                var isBeenThroughItem = await database.GetPreferenceValueAsync("IsManageSubscriptionTutorial");
                if (isBeenThroughItem == null || isBeenThroughItem.Value == false)
                {
                    await Status.Instance.LightBoxViewService.DisplayBoxView(new Status.BoxViewConfiguration
                    {
                        Heading = AppResources.subscription_basic_tutorial_header_text,
                        SubHeading = AppResources.subscription_basic_tutorial_subheader_text,
                        BulletText = AppResources.subscription_basic_tutorial_bullet_text,
                        BackItem = AppResources.back,
                        NextItem = AppResources.next,
                        CanNavigateBack = true,
                        PreferenceKey = "IsManageSubscriptionTutorial"
                    });
                }
            }
            catch
            {
                await PageDialogService.Instance.WarningAsync(AppResources.apologise_error_header, AppResources.error_try_again, AppResources.Ok);
            }
            finally
            {
                // Runs on success and on failure alike, so the refresh and busy indicators are
                // cleared and the controls become visible even after an error.
                RefreshCount = 0; // Reset refresh count
                IsBusy = false;
                IsRefreshing = false; // Pull To Refresh
                IsShowControls = true;
            }
        }

        /// <summary>
        /// Only a null result from the store creates a manager. The new manager is built from a
        /// PoolMember whose game detail takes the pool's game type, date and name, and it is passed
        /// along with the pool name.
        /// </summary>
        async Task LoadManagers()
        {
            var database = await PlatformStore.Instance();
            var managers = await database.GetManagers(SelectedPoolItemDetail.PoolName,
                                                            SelectedPoolItemDetail.GameType);

            if (managers == null)
            {
                await (new ManageSubscription()).CreateCurrentManager(new PoolMember
                {
                    GameDetail = new GameInfoDetail()
                    {
                        GameId = SelectedPoolItemDetail.GameType,
                        GameDate = SelectedPoolItemDetail.GameDate,
                        Name = SelectedPoolItemDetail.GameName
                    }
                }, SelectedPoolItemDetail.PoolName);
            }
        }

        /// <summary>
        /// Converts the tapped contact with ConvertFrom and saves the result through the store,
        /// passing false as the second argument.
        /// </summary>
        async Task OnTapPoolMemberAsync(ContactItem item)
        {
            var database = await PlatformStore.Instance();
            await database.SaveMemberRecordAsync(item.ConvertFrom(item), false);
        }
        #endregion
    }
}
