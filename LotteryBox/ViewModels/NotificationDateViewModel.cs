using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Resources;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LotteryBox.ViewModels
{
	/// <summary>
	/// Notification date view model.
	/// </summary>
	public class NotificationDateViewModel : ViewModelBase
	{
		/// <summary>
		/// Gets or sets the notification settings item.
		/// </summary>
		/// <value>The notification settings item.</value>
		private INotificationSettingsItem _NotificationSettingsItem;

		/// <summary>
		/// The start date.
		/// </summary>
		private DateTime _StartDate;

		/// <summary>
		/// The end date.
		/// </summary>
		private DateTime _EndDate;

		/// <summary>
		/// Gets or sets a value indicating whether this instance can show card view.
		/// </summary>
		/// <value><c>true</c> if this instance can show card view; otherwise, <c>false</c>.</value>
		private bool _CanShowCardView;

		/// <summary>
		/// The name of the container.
		/// </summary>
		private string _ContainerName;

		/// <summary>
		/// The is reset.
		/// </summary>
		private bool _IsReset;

		/// <summary>
		/// The is show form.
		/// </summary>
		private bool _IsShowForm;

		/// <summary>
		/// Gets or sets a value indicating whether this instance can show card view.
		/// </summary>
		/// <value><c>true</c> if this instance can show card view; otherwise, <c>false</c>.</value>
		public bool CanShowCardView { get => _CanShowCardView; set => SetProperty(ref _CanShowCardView, value); }

		/// <summary>
		/// Gets or sets the name of the container.
		/// </summary>
		/// <value>The name of the container.</value>
		public string ContainerName { get => _ContainerName; set => SetProperty(ref _ContainerName, value); }

		/// <summary>
		/// Gets or sets the notification settings item.
		/// </summary>
		/// <value>The notification settings item.</value>
		public INotificationSettingsItem NotificationSettingsItem { get => _NotificationSettingsItem; set => SetProperty(ref _NotificationSettingsItem, value); }

		/// <summary>
		/// Gets or sets the start date.
		/// </summary>
		/// <value>The start date.</value>
		public DateTime StartDate { get => _StartDate; set => SetProperty(ref _StartDate, value); }

		/// <summary>
		/// Gets or sets the end date.
		/// </summary>
		/// <value>The end date.</value>
		public DateTime EndDate { get => _EndDate; set => SetProperty(ref _EndDate, value); }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is reset.
		/// </summary>
		/// <value><c>true</c> if this instance is reset; otherwise, <c>false</c>.</value>
		public bool IsReset { get => _IsReset; set => SetProperty(ref _IsReset, value); }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is show form.
		/// </summary>
		/// <value><c>true</c> if this instance is show form; otherwise, <c>false</c>.</value>
		public bool IsShowForm { get => _IsShowForm; set => SetProperty(ref _IsShowForm, value); }

		/// <summary>
		/// Initializes a new instance of the <see cref="T:LotteryBox.ViewModels.NotificationDateViewModel"/> class.
		/// </summary>
		public NotificationDateViewModel()
		{
			Title = AppResources.NotificationsTitle;			
		}

		/// <summary>
		/// Loads the notification settings.
		/// </summary>
		/// <returns>The notification settings.</returns>
		/// <param name="containerName">Container name.</param>
		/// <param name="id">Notification setting id.</param>
		public async Task LoadNotificationSettings(string containerName, int id)
		{
			// The store instance is fetched fresh on every call, not kept on the view model.
			LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

			// The deconstructed StartDate and EndDate are locals that hide the properties of the
			// same names. The properties are only set through "this." below.
			var (Success, StartDate, EndDate) = await database.GetNotificationDateInterval(id);

			// On failure nothing changes: the container name and dates keep their old values, and
			// the card stays hidden if it was never shown.
			if (Success)
			{
				this.ContainerName = containerName;
				this.StartDate = StartDate;
				this.EndDate = EndDate;

				// A reset is offered only when at least one end of the interval differs from
				// DefaultDate, i.e. an interval is actually set.
				this.IsReset = (StartDate != this.DefaultDate) || (EndDate != this.DefaultDate);

				this.CanShowCardView = true;
			}
		}

		/// <summary>
		/// Updates the notification.
		/// </summary>
		/// <returns>The notification.</returns>
		/// <param name="notificationId">Notification identifier.</param>
		/// <param name="startDate">Start date.</param>
		/// <param name="endDate">End date.</param>
		/// <param name="containerName">Container name.</param>
		public async Task UpdateNotification(int notificationId, DateTime startDate, DateTime endDate, string containerName)
		{
			// The store is written first and the in-memory item second. If
			// _NotificationSettingsItem was never set, this throws after the store is already
			// updated.
			LotteryBox.Data.PlatformStore database = await LotteryBox.Data.PlatformStore.Instance();

			await database.UpdateNotificationDateIntervalAsync(notificationId, startDate, endDate);

			// Mirroring the dates on the item lets bound views show them without reloading.
			_NotificationSettingsItem.NotificationStartDate = startDate;

			_NotificationSettingsItem.NotificationEndDate = endDate;
		}
	}
}
