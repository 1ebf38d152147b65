/*
 * Keeps the single StoreManager that the partial class's queries go through, reachable under two
 * property names that return the same field, and creates the app's tables. GetInitialSetup has to
 * run before the readers here, since they query those tables for the first user row, every
 * preference row and a notification by id. The async readers load a whole table and pick from it
 * in memory. GetNotification instead queries synchronously on the caller's thread, under the
 * connection's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        private readonly StoreManager storeManager;

        private StoreManager StoreProvider => storeManager;

        private StoreManager PlatformServices => storeManager;

        /// <summary>
        /// Creates the tables of the data models and the first rows that the store's readers expect
        /// </summary>
        public async Task GetInitialSetup()
        {
            // Creates a table for each listed model type that does not have one yet;
            // CreateFlags.None adds no implicit keys or indexes beyond the models' own attributes.
            await database.CreateTablesAsync(SQLite.CreateFlags.None, typeof(AppMessage), typeof(AppPreference), typeof(AppSubscription),
                typeof(AppTheme), typeof(AppUser), typeof(AvailableTheme), typeof(CustomGame), typeof(CustomRange), typeof(CustomCollection),
                typeof(Contact), typeof(ExclusiveFeature), typeof(Expense), typeof(GameColor), typeof(LotteryItem), typeof(LotteryResult),
                typeof(Notification), typeof(NotificationDateInterval), typeof(NotificationHistory), typeof(Number), typeof(Pool),
                typeof(PoolCombination), typeof(Purchase), typeof(RecordSubscription), typeof(UserPreference), typeof(CurrentResult),
                typeof(CloudKitGame));
            // A second batch for the past-result tables, one per game, which StoreManager's
            // winning-number queries read newest draw first.
            await database.CreateTablesAsync(SQLite.CreateFlags.None, typeof(CloudKitCADailyDerbyPastResult), typeof(CloudKitCAFantasy5PastResult),
                typeof(CloudKitCASuperLottoPastResult), typeof(CloudKitCash4LifePastResult), typeof(CloudKitEuroJackpotPastResult),
                typeof(CloudKitLuckyForLifePastResult), typeof(CloudKitMegaMillionsPastResult), typeof(CloudKitMissouriShowMeCashPastResult),
                typeof(CloudKitMissourriLottoPastResult), typeof(CloudKitNewYorkLottoPastResult), typeof(CloudKitNorthCarolinaCash5PastResult),
                typeof(CloudKitPowerballPastResult));
        }

        public async Task<AppUser> GetUserAsync()
        {
            // Null when no user row exists yet; every row is loaded before the first is taken.
            return (await StoreProvider.GetAsync<AppUser>()).FirstOrDefault();
        }

        public async Task<List<AppPreference>> GetPreferencesAsync()
        {
            return (await StoreProvider.GetAsync<AppPreference>()).ToList();
        }

        /// <summary>
        /// Runs synchronously and blocks the calling thread while StoreManager holds the
        /// connection's lock.
        /// </summary>
        private Notification GetNotification(int id)
        {
            return PlatformServices.NotificationById(id);
        }
    }
}
