/*
 * Builds the editable list of the signed-in user's notification settings, one item per stored
 * notification, with its game, colours, date interval and a notification type that depends on
 * whether the game is Keno. Users without a notification purchase get a "NotificationsV3" message
 * instead. Resetting an entry writes DefaultDateTime as both its start and end date, removes it
 * from the list and shows a status message. ClearStatusMessage later hides that message and
 * recomputes the empty-list flag from the items that remain.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using LotteryBox.Resources;
using LotteryBox.Models;
using Xamarin.Forms;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;

namespace LotteryBox.ViewModels
{
    public class NotificationSettingsViewModel : ViewModelBase
	{
		private IItemDetail _SelectedGameItemDetail;

		/// <summary>
		/// The can show message.
		/// </summary>
		private bool _CanShowMessage;

		/// <summary>
		/// The status message.
		/// </summary>
		private string _StatusMessage;

		private bool _NoNotificationSettingsFound;

		/// <summary>
		/// The completion image source.
		/// </summary>
		private string _CompletionImageSource;

        /// <summary>
		/// The no record found.
		/// </summary>
		private string _NoRecordFoundMessage;

		/// <summary>
		/// The page subtitle.
		/// </summary>
		private string _PageSubtitle;

		public ObservableCollection<INotificationSettingsItem> NotificationBag
		{
			get => _NotificationBag; set => SetProperty(ref _NotificationBag, value);
		}

		public IItemDetail SelectedGameItemDetail { get => _SelectedGameItemDetail; set => SetProperty(ref _SelectedGameItemDetail, value); }

		public string PageSubtitle { get => _PageSubtitle; set => SetProperty(ref _PageSubtitle, value); }

		public bool NoNotificationSettingsFound { get => _NoNotificationSettingsFound; set => SetProperty(ref _NoNotificationSettingsFound, value); }

        public bool CanShowMessage { get => _CanShowMessage; set => SetProperty(ref _CanShowMessage, value); }

        public string StatusMessage { get => _StatusMessage; set => SetProperty(ref _StatusMessage, value); }

        public string NoRecordFoundMessage { get => _NoRecordFoundMessage; set => SetProperty(ref _NoRecordFoundMessage, value); }

        public string CompletionImageSource { get => _CompletionImageSource; set => SetProperty(ref _CompletionImageSource, value); }

        private ObservableCollection<INotificationSettingsItem> _NotificationBag;

		public NotificationSettingsViewModel()
		{
			Title = AppResources.SettingsPageTitle;
		}

        /// <summary>
        /// Gets the store first, then does nothing more for a signed-out user.
        /// </summary>
        public async Task GetData()
		{
			LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

			IsLoggedIn = _SecureStorage.IsLoggedIn;

			if (IsLoggedIn)
			{				
				if (await database.UserPaidForNotification())
				{
					List<NotificationDTO> result = await database.GetAllNotifications();

					if (result.Count > 0)
					{						
						ObservableCollection<INotificationSettingsItem> items = new ObservableCollection<INotificationSettingsItem>();

						foreach (var item in result)
						{
							var game = LotteryGame.Get(item.ParentCode);

							// Keno games get DrawTime notifications, and every other game gets
							// OfficialTime.
							var model = new NotificationSettingsItem
							{								
								ID = item.ID,
								ParentCode = item.ParentCode,
								NotificationType = (game.IsKeno) ? NotificationType.DrawTime : NotificationType.OfficialTime,
								LotteryGame = game,
								NotificationStartDate = item.NotificationStartDate,
								NotificationEndDate = item.NotificationEndDate,
								LastModified = item.LastModified,
								BgColor = Xamarin.Forms.Color.FromHex(game.BackgroundColor),
								TintColor = Xamarin.Forms.Color.FromHex(game.TextColor)
							};

							items.Add(model);
						}

						// The whole collection is replaced rather than appended to, so a reload
						// does not duplicate entries.
						this.NotificationBag = items;

                        this.NoNotificationSettingsFound = false;
					}
					else
					{
						// An empty result sets only the flag, and NotificationBag keeps whatever
						// it held before.
						this.NoNotificationSettingsFound = true;
					}
				}
                else
				{
					await App.Instance.MessagingService.SendMessageAsync<bool>("NotificationsV3", true);
				}
			}
		}

        /// <summary>
        /// Works with ClearStatusMessage: this method hides the empty-state flag while the status
        /// message is up, and that method restores the flag.
        /// </summary>
        private async Task UpdateRecord(NotificationSettingsItem item)
		{
			var message = AppResources.ResponseA3;

			// The status text and flags are set only when no message is already visible, so
			// resetting several items in a row shows a single message.
			if (!this.CanShowMessage)
			{
				this.NoNotificationSettingsFound = false;

				this.CanShowMessage = true;
				this.StatusMessage = message;
			}

            LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

            // Writing DefaultDateTime to both ends of the interval is how an entry is reset in the
            // store.
            var value = await database.UpdateNotificationDateIntervalAsync(item.ID, DefaultDateTime, DefaultDateTime);

            // The item leaves the list only after the store call has finished.
            _NotificationBag.Remove(item);
		}

		public void ClearStatusMessage()
		{
			// For example, after the last remaining item is reset, Count is 0, so the empty-state
			// flag comes back on once the message is cleared.
			this.NoNotificationSettingsFound = this.NotificationBag.Count == 0;

			this.CanShowMessage = false;

			this.StatusMessage = null;
		}
	}
}
