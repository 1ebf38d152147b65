/*
 * Shows the stored notifications for one pool and lets single or all notifications be deleted. The
 * constructor records the pool name, the game type and an optional game name that decides which
 * parts of each item stay visible. LoadResultsAsync reads the pool's notifications from the local
 * store, converts and adjusts them, and appends them to the bindable bag. The delete methods
 * remove records from the store, drop the matching items from the bag and call the local
 * notification cleanup for the pool.
 */
using LotteryBox.Models;
using LotteryBox.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using Xamarin.Forms;
using LotteryBox.Helpers.Extension;
using LotteryBox.Data.Enums;

namespace LotteryBox.ViewModels
{
    public class PoolNotificationsViewModel : ViewModelBase
    {
        #region Fields
        bool _HasElements;
        bool _NoNotificationsFound;
        bool _IsShowControls;
        string _Message;
        string _LocalNotificationGame;
        string _PoolName;
        ObservableRangeCollection<NotificationHistoryItem> _NotificationsBag;
        GameType _GameType;
        #endregion

        #region Properties
        public ObservableRangeCollection<NotificationHistoryItem> NotificationsBag
        {
            get { return _NotificationsBag; }
            set { _NotificationsBag = value; OnPropertyChanged(); }
        }
        public GameType GameType
        {
            get { return _GameType; }
            set { _GameType = value; OnPropertyChanged(); }
        }
        public bool NoNotificationsFound
        {
            get { return _NoNotificationsFound; }
            set { _NoNotificationsFound = value; OnPropertyChanged(); }
        }
        public bool HasElements
        {
            get { return _HasElements; }
            set { _HasElements = value; OnPropertyChanged(); }
        }
        public bool IsShowControls
        {
            get { return _IsShowControls; }
            set { _IsShowControls = value; OnPropertyChanged(); }
        }
        public string Message
        {
            get { return _Message; }
            set { _Message = value; OnPropertyChanged(); }
        }
        public string PoolName
        {
            get { return _PoolName; }
            set { _PoolName = value; OnPropertyChanged(); }
        }
        public string LocalNotificationGame
        {
            get { return _LocalNotificationGame; }
            set { _LocalNotificationGame = value; OnPropertyChanged(); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaving localNotificationGame null skips every per-item visibility change in
        /// LoadResultsAsync.
        /// </summary>
        public PoolNotificationsViewModel(string poolName, GameType gameType, string localNotificationGame = null)
        {

            _NotificationsBag = new ObservableRangeCollection<NotificationHistoryItem>();
            BindingContext = poolName;
            Message = AppResources.Loading;
            IsShowControls = false;

            PoolName = poolName;
            GameType = gameType;
            LocalNotificationGame = localNotificationGame;
        }
        #endregion

        #region Mehods

        /// <summary>
        /// Appends to whatever the bag already holds rather than replacing it, so the count flags
        /// below describe the whole bag. Exceptions are shown as a generic warning and are not
        /// rethrown.
        /// </summary>
        public async Task LoadResultsAsync()
        {
            try
            {
                var database = await PlatformStore.Instance();
                var notifications = await database.GetNotificationsAsync(PoolName);
                if (notifications != null)
                {
                    // Orders records by GameDate as text with string.Compare, not as dates. The
                    // final descending sort by LongerGameDate is stable, so items with an equal
                    // LongerGameDate keep this text order.
                    notifications.Sort(delegate (NotificationHistory x, NotificationHistory y)
                    {
                        return string.Compare(x.GameDate, y.GameDate);
                    });

                    var items = new List<NotificationHistoryItem>();
                    notifications.ForEach(item => items.Add(item.ConvertToView()));

                    if (LocalNotificationGame != null)
                    {
                        items.ForEach(item =>
                        {
                            // The match compares the enum member's name as text. Items of another
                            // game hide the draw part for Lotto, or the Lucky3 and Powerplay parts
                            // for any other game. Items of the named game hide the pool label and
                            // colour instead.
                            if (item.Game.ToString() != LocalNotificationGame)
                            {
                                if (item.Game == GameType.Lotto)
                                {
                                    item.IsDrawVisible = false;
                                }
                                else
                                {
                                    item.IsLucky3Visible = false;
                                    item.IsPowerplayVisible = false;
                                }
                            }
                            else
                            {
                                item.IsPoolVisible = false;
                                item.IsShowPoolColor = false;
                            }
                            // Case is ignored, so "Urgent" and "URGENT" both turn the accent on.
                            // The flag is set only in this branch; with no local notification game
                            // it is left untouched here.
                            item.IsBackgroundAccent = item.Status.ToLower() == "urgent";
                        });

                    }

                    NotificationsBag.AddRange(items.OrderByDescending(d => d.LongerGameDate).ToList());
                }

                // If the store returned null, the bag keeps its earlier contents, so on a first
                // load both flags show the empty state.
                HasElements = NotificationsBag.Count > 0;
                NoNotificationsFound = !HasElements;

                // A missing preference counts as not yet seen, and the tutorial box is given the
                // same key.
                var isBeenThroughItem = await database.GetPreferenceValueAsync("IsNotificationsLevelTutorial");
                if (isBeenThroughItem == null || isBeenThroughItem.Value == false)
                {
                    await Status.Instance.LightBoxViewService.DisplayBoxView(new Status.BoxViewConfiguration
                    {
                        Heading = AppResources.notifications_basic_tutorial_header_text,
                        SubHeading = AppResources.notifications_basic_tutorial_subheader_text,
                        BulletText = AppResources.notifications_basic_tutorial_bullet_text,
                        BackItem = AppResources.back,
                        NextItem = AppResources.next,
                        CanNavigateBack = true,
                        PreferenceKey = "IsNotificationsLevelTutorial"
                    });
                }
            }
            catch
            {
                await PageDialogService.Instance.WarningAsync(AppResources.apologise_error_header, AppResources.error_try_again, AppResources.Ok);
            }
            finally
            {
                // Runs after success or failure so the page leaves its loading state.
                IsBusy = false;
                IsShowControls = true;
            }
        }

        /// <summary>
        /// Records are deleted one at a time, each on a thread-pool task that is awaited before the
        /// next. After each deletion the bag entry with the same ID is removed. A null result from
        /// the store is treated as an empty list, and cleanup for the pool runs once after the
        /// loop.
        /// </summary>
        async Task DeleteAllNotificationsAsync()
        {
            var database = await PlatformStore.Instance();
            var findNotifications = await database.GetNotificationsAsync(PoolName);
            foreach (var item in findNotifications ?? new List<NotificationHistory>())
            {
                await Task.Run(async () =>
                {
                    await database.DeleteNotificationItemAsync(item.ID);
                });
                _NotificationsBag.Remove(NotificationsBag.FirstOrDefault(i => i.ID == item.ID));
            }
            LocalNotificationService.Instance.Cleanup(PoolName);
        }

        /// <summary>
        /// Deletes the tapped record and clears local notifications for the pool before the item
        /// leaves the bag. It then also deletes the pool's manage-notification data when the store
        /// returns any.
        /// </summary>
        async Task OnTapDeleteNotificationAsync(NotificationHistoryItem item)
        {
            var database = await PlatformStore.Instance();
            await database.DeleteNotificationItemAsync(item.ID);
            LocalNotificationService.Instance.Cleanup(PoolName);
            _NotificationsBag.Remove(NotificationsBag.FirstOrDefault(i => i.ID == item.ID));

            var gameNotifications = await database.GetManageNotificationsAsync(PoolName);
            if (gameNotifications != null)
            {
                await database.DeleteManageNotificationItemAsync(gameNotifications);
            }
        }
        #endregion
    }
}
