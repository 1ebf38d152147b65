/*
 * Reads app data from the SQLite connection that storeManager supplies: feature flags, expenses,
 * purchases, lottery and past draw results, contacts, notifications and pools. Each method builds
 * one query on a table and awaits it as a list or as a first match. The query is optionally
 * narrowed by game type, year, name or id. Every method catches any failure and returns null, so a
 * single-row lookup gives null both for an error and for no match, while the plain list queries
 * give an empty list when nothing matches. GetNotificationDTO is the one method that chains
 * others: it reads notification history first and builds reminder times from it.
 */
using SQLite;
using LotteryBox.Data.Models;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using Xamarin.Essentials;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        #region Exclusive Feature
        /// <summary>
        /// Looks up the first row whose FeatureKey equals key. It returns null both when no row
        /// matches and when the query throws, so a null result can't tell a missing feature from a
        /// failure.
        /// </summary>
        public async Task<ExclusiveFeature> GetExclusiveFeature(string key)
        {
            try
            {
                return
                    await
                        storeManager.GetConnection().Table<ExclusiveFeature>().FirstOrDefaultAsync(
                            exclusiveFeature => exclusiveFeature.FeatureKey == key);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region History

        /// <summary>
        /// A null year skips the filter and returns every expense; otherwise only rows whose Year
        /// equals it come back. On any exception the result is null rather than an empty list.
        /// </summary>
        public async Task<List<Expense>> GetExpenses(int? year)
        {
            try
            {
                var query = storeManager.GetConnection().Table<Expense>();
                if (year != null)
                    query = query.Where(a => a.Year == year);
                return await query.ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Always filters on expenseType, then adds the year filter only when year has a value, so
        /// both conditions apply together. For example, type 2 with a null year yields every type-2
        /// expense across all years.
        /// </summary>
        public async Task<List<Expense>> GetExpenses(int expenseType, int? year)
        {
            try
            {
                var query = storeManager.GetConnection().Table<Expense>().Where(a => a.ExpenseType == expenseType);
                if (year != null)
                    query = query.Where(a => a.Year == year);
                return await query.ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// DateTime.Now is read when the query runs, so a purchase counts as past once its
        /// DrawingDateTime is at or before that moment. Repeated calls can return more rows as time
        /// passes.
        /// </summary>
        public async Task<List<Purchase>> GetPastPurchases()
        {
            try
            {
                return await storeManager.GetConnection().Table<Purchase>().Where(a => a.DrawingDateTime <= DateTime.Now).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same cutoff as the parameterless overload, with both the game type and the drawing-time
        /// condition required in one query.
        /// </summary>
        public async Task<List<Purchase>> GetPastPurchases(int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<Purchase>().Where(a => a.GameType == gameType && a.DrawingDateTime <= DateTime.Now).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Unfiltered, so it returns every stored purchase, including those whose drawing is still
        /// ahead.
        /// </summary>
        public async Task<List<Purchase>> GetPurchases()
        {
            try
            {
                return await storeManager.GetConnection().Table<Purchase>().ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public async Task<List<Purchase>> GetPurchases(int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<Purchase>().Where(a => a.GameType == gameType).ToListAsync();
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the first purchase whose GameName matches exactly. No sort is applied, so if
        /// several rows share the name, which one comes back is not fixed by this code.
        /// </summary>
        public async Task<Purchase> GetPurchase(string gameName)
        {
            try
            {
                return await storeManager.GetConnection().Table<Purchase>().Where(a => a.GameName == gameName).FirstOrDefaultAsync();
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region LotteryResult
        /// <summary>
        /// Returns every stored result row for the game type as a list, in no explicit order.
        /// </summary>
        public async Task<List<LotteryResult>> GetLotteryResult(int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<LotteryResult>().Where(i => i.GameType == gameType).ToListAsync();
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region CloudKitResult

        /// <summary>
        /// Sorted by DrawDate descending so the newest draw comes first. The other past-result
        /// readers below follow the same pattern on their own tables.
        /// </summary>
        public async Task<List<CloudKitLuckyForLifePastResult>> GetLuckyForLifePreviousResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitLuckyForLifePastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public async Task<List<CloudKitMegaMillionsPastResult>> GetMegaMillionsPastResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitMegaMillionsPastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The rows are fully loaded into a list before returning, so the IEnumerable handed back
        /// is not a lazy query.
        /// </summary>
        public async Task<IEnumerable<Contact>> GetContacts()
        {
            try
            {
                List<Contact> contacts = await storeManager.GetConnection().Table<Contact>().ToListAsync();
                return contacts;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<List<CloudKitMissouriShowMeCashPastResult>> GetMissouriShowMeCashPastResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitMissouriShowMeCashPastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<List<CloudKitMissourriLottoPastResult>> GetMissourriLottoPastResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitMissourriLottoPastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<List<CloudKitNewYorkLottoPastResult>> GetNewYorkLottoPastResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitNewYorkLottoPastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<List<CloudKitNorthCarolinaCash5PastResult>> GetNorthCarolinaCash5PastResult()
        {
            try
            {
                return await storeManager.GetConnection().Table<CloudKitNorthCarolinaCash5PastResult>().OrderByDescending(a => a.DrawDate).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region Notifications

        /// <summary>
        /// Matches ContainerName exactly against the given name. The three-argument overload builds
        /// that name from its parts before doing the same lookup.
        /// </summary>
        public async Task<Notification> GetNotification(string name)
        {
            try
            {
                return await storeManager.GetConnection().Table<Notification>().Where(a => a.ContainerName == name).FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Lookup by Id; the result is null when the id has no row or when the query fails.
        /// </summary>
        public async Task<NotificationDateInterval> GetNotificationInterval(int id)
        {
            try
            {
                return await storeManager.GetConnection().Table<NotificationDateInterval>().Where(a => a.Id == id).FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns all history entries for the game type. GetNotificationDTO uses this as its
        /// starting set.
        /// </summary>
        public async Task<List<NotificationHistory>> GetNotificationHistoryList(int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<NotificationHistory>().Where(a => a.GameType == gameType).ToListAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public async Task<Notification> GetNotification(string containerName, int gameType, int containerType)
        {
            // Joins the parts with underscores, so containerName "Box", gameType 3 and
            // containerType 1 give "Box_3_1", which is then compared against ContainerName.
            var name = containerName + "_" + 
                gameType.ToString() + "_" + 
                    containerType.ToString();
            try
            {
                return await storeManager.GetConnection().Table<Notification>().Where(a => a.ContainerName == name).FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when the history list is null or empty, and also when
        /// anything in building the result throws.
        /// </summary>
        public async Task<List<NotificationDTO>> GetNotificationDTO(string containerName, int gameType)
        {
            try
            {
                var result = await GetNotificationHistoryList(gameType);
                if (result != null && result.Count > 0)
                {
                    // Each history entry becomes one DTO. Its Id comes from the history row, while
                    // the reminder fields and the game and container types are taken from the
                    // notification looked up by the entry's NotificationId.
                    return (from notificationHistory in result
                            let notification = GetNotification(notificationHistory.NotificationId)
                            select new NotificationDTO()
                            {
                                // The next allowed time from Repeater is pulled earlier by
                                // RemindBeforeSeconds. For instance, a next date at 20:00 with 600
                                // seconds gives an AvailableDate of 19:50.
                                AvailableDate = Repeater.GetNextAvailableDate(notification.StartDate, notification.RepeatInterval, notification.StartHour, notification.StartMinute, notification.EndHour, notification.EndMinute, notification.RepeatType).AddSeconds(-notification.RemindBeforeSeconds),
                                Id = notificationHistory.Id,
                                RemindBeforeSeconds = notification.RemindBeforeSeconds,
                                RepetitionNumber = notification.RepetitionNumber,
                                ContainerType = notification.ContainerType,
                                GameType = notification.GameType
                            }).ToList();
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region Pools

        /// <summary>
        /// Both gameType and poolName must match, so a name is only looked up within its own game;
        /// the first such row is returned.
        /// </summary>
        public async Task<Pool> GetPool(string poolName, int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<Pool>().Where(a => a.GameType == gameType && a.Name == poolName).FirstOrDefaultAsync();
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns all combinations tied to poolId, further limited to gameType. An unknown pool
        /// gives an empty list, while a failed query gives null.
        /// </summary>
        public async Task<List<PoolCombination>> GetPoolCombination(int poolId, int gameType)
        {
            try
            {
                return await storeManager.GetConnection().Table<PoolCombination>().Where(a => a.PoolId == poolId && a.GameType == gameType).ToListAsync();
            }
            catch(Exception ex)
            {
                return null;
            }
        }
        #endregion
    }
}
