/*
 * Loads the signed-in user's notification history from the platform store, keeps only entries that
 * have not yet expired, and shows them newest first as display items coloured by their lottery
 * game. The empty-state flag, the list and its controls are set together, so the page shows one
 * state at a time. Users without a notification purchase get a "NotificationsV3" message instead
 * of data. Marking an entry read updates the store, drops the entry from the list and then
 * broadcasts the game's AltId.
 */
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LotteryBox.ViewModels
{
    public class NotificationMessagesViewModel : ViewModelBase
	{
        private bool _HasElements;

		private bool _NoNotificationsFound;

        /// <summary>
        /// The is show controls.
        /// </summary>
        private bool _IsShowControls;

        /// <summary>
        /// The message.
        /// </summary>
        private string _Message;

        /// <summary>
        /// The local notification game.
        /// </summary>
        private string _LocalNotificationGame;

        public ObservableRangeCollection<NotificationHistoryItem> NotificationsBag { get => _NotificationsBag; set =>  SetProperty(ref _NotificationsBag, value); }

        private ObservableRangeCollection<NotificationHistoryItem> _NotificationsBag;

        public bool NoNotificationsFound { get => _NoNotificationsFound; set => SetProperty(ref _NoNotificationsFound, value); }
        public bool HasElements { get => _HasElements; set => SetProperty(ref _HasElements, value); }
        public bool IsShowControls { get => _IsShowControls; set => SetProperty(ref _IsShowControls, value); }

        public string Message { get => _Message; set => SetProperty(ref _Message, value); }

        public string LocalNotificationGame { get => _LocalNotificationGame; set => SetProperty(ref _LocalNotificationGame, value); }

        public NotificationMessagesViewModel(string localNotificationGame = null)
        {
            Title = AppResources.NotificationTitle;
            this.NotificationsBag = new ObservableRangeCollection<NotificationHistoryItem>();
            this.LocalNotificationGame = localNotificationGame;
        }

        /// <summary>
        /// Does nothing when the user is not logged in, and the paid check runs before any history
        /// is read.
        /// </summary>
        private async Task GetData()
        {
            IsLoggedIn = _SecureStorage.IsLoggedIn;

            if (IsLoggedIn)
            {
                LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

                if (await database.UserPaidForNotification())
                {
                    var collection = await database.NotificationHistory();

                    // Keeps entries whose Expires is today or later, so an entry that expires
                    // today is still listed.
                    var notifications = collection.FindAll(item => item.Expires >= DateHelper.Today());

                    // With no live entries, the empty-state message is shown and both the list and
                    // its controls are hidden.
                    if (notifications.Count == 0)
                    {
                        this.Message = AppResources.ResponseI2;

                        this.NoNotificationsFound = true;
                        this.HasElements = false;
                        this.IsShowControls = false;
                    }
                    else
                    {
                        var items = new System.Collections.Generic.List<LotteryBox.Models.NotificationHistoryItem>();

                        notifications.ForEach(item =>
                        {
                            // The game is looked up by GameID, and its BackgroundColor and
                            // TextColor hex strings become the row colours.
                            var game = LotteryGame.Get(item.GameID);

                            var model = new LotteryBox.Models.NotificationHistoryItem
                            {
                                ID = item.ID,
                                IssueDate = item.IssueDate,
                                LotteryGame = game,
                                Expires = item.Expires,
                                UnreadMessages = item.UnreadMessages,
                                BgColor = Xamarin.Forms.Color.FromHex(game.BackgroundColor),
                                TintColor = Xamarin.Forms.Color.FromHex(game.TextColor)
                            };

                            items.Add(model);
                        });

                        // The comparer is reversed (y against x), so the latest IssueDate comes
                        // first: entries issued on day 2 and day 5 end up ordered 5, then 2.
                        items.Sort((x, y) => y.IssueDate.CompareTo(x.IssueDate));

                        NotificationsBag.AddRange(items);

                        this.NoNotificationsFound = false;
                        this.HasElements = true;
                        this.IsShowControls = true;
                    }
                }
                else
                {
                    // Without a notification purchase, listeners are told through the
                    // "NotificationsV3" message and the list is left untouched.
                    await App.Instance.MessagingService.SendMessageAsync<bool>("NotificationsV3", true);
                }
            }
        }

        /// <summary>
        /// The store is updated before the list, so the entry stays marked read even if removing it
        /// from the list fails.
        /// </summary>
        private async Task UpdateRecord(NotificationHistoryItem item)
        {
			LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

            await database.MarkNotificationRead(item.ID);

            // ToList takes a snapshot of every entry with this ID, so RemoveRange does not change
            // the collection while it is being enumerated.
            var notifications = NotificationsBag.Where(notification => notification.ID == item.ID).ToList();

            if (notifications.Count > 0)
            {
                // Any exception from RemoveRange is written to debug output and swallowed, so the
                // broadcast below still runs.
                try
                {
                    NotificationsBag.RemoveRange(notifications);
                } catch(Exception ex) { Debug.WriteLine(ex.ToString());  }
            }

            // Runs last, after both the store update and the attempt to remove the entry from the
            // list.
            await App.Instance.MessagingService.SendMessageAsync<string>("NotificationMarkedAsRead", item.LotteryGame.AltId);
		}
	}
}
