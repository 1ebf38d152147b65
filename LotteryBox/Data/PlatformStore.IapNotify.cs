/*
 * Handles purchases, subscriptions, daily exclusive features, notification settings and their
 * history on the SQLite connection, plus a bool preference read from Xamarin.Essentials
 * Preferences. A notification's dates live in a separate NotificationDateInterval row linked by
 * NotificationId. GetAllNotifications merges the two, and UpdateNotificationDateIntervalAsync
 * creates the interval row when it is missing. Some reads change state: UpdateTokenCount writes
 * into LotteryHelper, and HasExclusiveCodeBeenSharedBefore activates the feature it is asked
 * about.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using SQLite;
using Xamarin.Essentials;

namespace LotteryBox.Data
{
    /// <summary>
    /// Purchases, subscriptions, exclusive features and notifications
    /// </summary>
    public partial class PlatformStore
    {

        #region Purchases and subscriptions

        /// <summary>The number of purchases the user holds, as the billing balance shows it</summary>
        public async Task UpdateTokenCount()
        {
            // Only purchases with a non-null PurchaseToken are counted. The flag below is set on
            // every call, even when the count did not change.
            LotteryHelper.DrawCounter = await database.Table<Purchase>().Where(p => p.PurchaseToken != null).CountAsync();
            LotteryHelper.CounterModified = true;
        }

        public Task<int> AddSubscriptionAsync(AppSubscription subscription) => database.InsertAsync(subscription);

        /// <summary>Notifications come with a subscription: whether the user holds a purchased one</summary>
        public async Task<bool> UserPaidForNotification()
            => await database.Table<AppSubscription>().Where(s => s.State == "Purchased").CountAsync() > 0;

        #endregion

        #region Exclusive features

        public async Task<ExclusiveFeature> GetTodaysFeature()
        {
            var today = DateTime.Today;
            // Every feature row is loaded and compared in memory by the date part of Attime, so
            // any time of day today matches. The first match wins.
            return (await database.Table<ExclusiveFeature>().ToListAsync()).FirstOrDefault(f => f.Attime.Date == today);
        }

        /// <summary>The user already has the feature (it is active once its code has been shared); asked as the code is rewarded, it keeps that it is shared</summary>
        public async Task<bool> HasExclusiveCodeBeenSharedBefore(int featureId)
        {
            var feature = await database.Table<ExclusiveFeature>().Where(f => f.Id == featureId).FirstOrDefaultAsync();
            // An unknown id gives false and an already active feature gives true. Only an inactive
            // feature goes on to be activated.
            if (feature == null || feature.IsActive)
                return feature != null;
            // Because the feature is activated here, a second call with the same id returns true.
            feature.IsActive = true;
            await database.UpdateAsync(feature);
            return false;
        }

        #endregion

        #region Notification settings and history

        public async Task<List<NotificationDTO>> GetAllNotifications()
        {
            // The intervals are read once and matched to each notification in memory, rather than
            // queried per notification.
            var intervals = await database.Table<NotificationDateInterval>().ToListAsync();
            return (from notification in await database.Table<Notification>().ToListAsync()
                    let interval = intervals.FirstOrDefault(i => i.NotificationId == notification.Id)
                    select new NotificationDTO
                    {
                        // Id and NotificationId both carry the notification's own Id. Without an
                        // interval, the start date is the notification's own and IsActive is
                        // false.
                        Id = notification.Id,
                        ContainerName = notification.ContainerName,
                        ContainerType = notification.ContainerType,
                        IsNotify = notification.IsNotify,
                        GameType = notification.GameType,
                        StartDate = interval?.StartDate ?? notification.StartDate,
                        EndDate = interval?.EndDate ?? notification.StartDate,
                        NotificationId = notification.Id,
                        IsActive = interval?.IsActive ?? false,
                        RemindBeforeSeconds = notification.RemindBeforeSeconds,
                        RepetitionNumber = notification.RepetitionNumber,
                    }).ToList();
        }

        public async Task<(bool Success, DateTime StartDate, DateTime EndDate)> GetNotificationDateInterval(int notificationId)
        {
            var interval = await database.Table<NotificationDateInterval>().Where(i => i.NotificationId == notificationId).FirstOrDefaultAsync();
            // Success is false, with both dates default(DateTime), when the notification has no
            // interval.
            return interval == null ? (false, default(DateTime), default(DateTime)) : (true, interval.StartDate, interval.EndDate);
        }

        /// <summary>Sets the dates between which the notification is sent (a new interval when it has none)</summary>
        public async Task<int> UpdateNotificationDateIntervalAsync(int notificationId, DateTime startDate, DateTime endDate)
        {
            var interval = await database.Table<NotificationDateInterval>().Where(i => i.NotificationId == notificationId).FirstOrDefaultAsync();
            if (interval == null)
            {
                var notification = await database.Table<Notification>().Where(n => n.Id == notificationId).FirstOrDefaultAsync();
                // Even when the notification itself is missing, an interval is still created, with
                // an empty ContainerName.
                interval = new NotificationDateInterval { NotificationId = notificationId, ContainerName = notification?.ContainerName ?? string.Empty };
            }
            interval.StartDate = startDate;
            interval.EndDate = endDate;
            // Equal dates leave the interval inactive, so a start and end both at today's midnight
            // give IsActive false.
            interval.IsActive = startDate != endDate;
            // An Id of 0 marks the interval built just above, which is inserted; otherwise the
            // stored row is updated.
            return interval.Id == 0 ? await database.InsertAsync(interval) : await database.UpdateAsync(interval);
        }

        public Task<List<NotificationHistory>> NotificationHistory() => database.Table<NotificationHistory>().ToListAsync();

        public async Task MarkNotificationRead(int id)
        {
            var item = await database.Table<NotificationHistory>().Where(n => n.Id == id).FirstOrDefaultAsync();
            // An unknown id leaves nothing to mark.
            if (item == null)
                return;
            item.IsRead = true;
            // Clearing UnreadMessages along with IsRead keeps the two from disagreeing.
            item.UnreadMessages = 0;
            await database.UpdateAsync(item);
        }

        /// <summary>The notifications sent about a pool</summary>
        public Task<List<NotificationHistory>> GetNotificationsAsync(string poolName)
            => database.Table<NotificationHistory>().Where(n => n.ContainerName == poolName).ToListAsync();

        public Task<int> DeleteNotificationItemAsync(int id) => database.DeleteAsync<NotificationHistory>(id);

        /// <summary>The notification setting of a pool</summary>
        public Task<Notification> GetManageNotificationsAsync(string poolName)
            => database.Table<Notification>().Where(n => n.ContainerName == poolName).FirstOrDefaultAsync();

        /// <summary>
        /// The notification is deleted by its primary key, so only that field of the passed object
        /// has to match the stored row.
        /// </summary>
        public Task<int> DeleteManageNotificationItemAsync(Notification notification) => database.DeleteAsync(notification);

        #endregion

        #region Preferences by key

        /// <summary>The preference's value; null when it was never set</summary>
        public Task<bool?> GetPreferenceValueAsync(string key)
            => Task.FromResult(Preferences.ContainsKey(key) ? Preferences.Get(key, false) : (bool?)null);

        #endregion
    }
}
