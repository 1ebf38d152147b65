/*
 * Exercises the data store's reads and writes, with each test starting from its own
 * AppHost.NewStore call. Some tests seed through the store's own methods and then read back
 * through it. Others insert rows straight into the store's private SQLite connection and then
 * check how the store's queries filter, join and order them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using Xunit;

namespace LotteryBox.Tests
{
    public class StoreTests
    {
        [Fact]
        public async Task UpdateUserInsertsTheFirstUserThenUpdatesIt()
        {
            var store = await AppHost.NewStore();

            // The first call finds no stored user and must insert it. The second must change that
            // row, so reading back yields the new id.
            await store.UpdateUserAsync(new AppUser { UserId = "first" });
            var user = await store.GetUserAsync();
            user.UserId = "second";
            await store.UpdateUserAsync(user);

            Assert.Equal("second", (await store.GetUserAsync()).UserId);
        }

        [Fact]
        public async Task ThemeIdsAndPreferencesFollowTheChosenTheme()
        {
            var store = await AppHost.NewStore();
            await store.AddAppThemeAsync(new AppTheme { Theme = "Light" });
            // GetIdAsync looks a row up by column name and value. The id returned here is then
            // stored as the preference value.
            var light = await store.GetIdAsync<AppTheme>("Theme", "Light");
            await store.AddPreferenceAsync(AppPreferenceType.SubscriptionTheme, light, true);
            var previous = (await store.GetPreferencesAsync()).Single();

            // This one call is expected to create the Dark theme row, deactivate the previous
            // preference, and add an active ExclusiveTheme preference pointing at Dark's id.
            await store.AddThemeToCollectionAsync(previous, new AvailableTheme { Name = "Dark", IsExclusive = true });

            var dark = await store.GetIdAsync<AppTheme>("Theme", "Dark");
            Assert.NotEqual(light, dark);
            // An unknown value, or a value sought in the wrong table, yields -1 rather than
            // throwing.
            Assert.Equal(-1, await store.GetIdAsync<AppTheme>("Theme", "Sepia"));
            Assert.Equal(-1, await store.GetIdAsync<AppUser>("UserId", "Dark"));
            var preferences = await store.GetPreferencesAsync();
            Assert.False(preferences.Single(p => p.PreferenceValue == light).IsActive);
            var added = preferences.Single(p => p.PreferenceValue == dark);
            Assert.True(added.IsActive);
            Assert.Equal((int)AppPreferenceType.ExclusiveTheme, added.PreferenceType);
            // Updating a preference that does not exist also reports -1.
            Assert.Equal(-1, await store.UpdatePreferenceAsync(7, 7, true));
        }

        [Fact]
        public async Task QueriesFilterAndOrderTheStoredRows()
        {
            var store = await AppHost.NewStore();
            // Rows are seeded through the private database field, read by reflection, so renaming
            // that field breaks this test.
            var db = store.GetType().GetField("database", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(store) as SQLite.SQLiteAsyncConnection;
            await db.InsertAllAsync(new object[]
            {
                new Purchase { PurchaseId = "1", PurchaseState = "Purchased", GameName = "Powerball", GameType = 1 },
                new Expense { Name = "tickets", ExpenseType = 1, Amount = 2, Year = 2025 },
                new Expense { Name = "tickets", ExpenseType = 2, Amount = 4, Year = 2026 },
                new CloudKitMegaMillionsPastResult { Id = Guid.NewGuid(), DrawDate = new DateTime(2026, 1, 2) },
                new CloudKitMegaMillionsPastResult { Id = Guid.NewGuid(), DrawDate = new DateTime(2026, 3, 4) },
            });
            var collection = new CustomCollection { Name = "Birthdays", GameType = 3, GameName = "Lotto" };
            await db.InsertAsync(collection);
            await db.InsertAsync(new Number { BallNumber = 7, CustomCollectionID = collection.Id });

            Assert.Equal("1", (await store.GetPurchase("Powerball")).PurchaseId);
            Assert.Null(await store.GetPurchase("Lotto"));
            // A null year returns both expenses, while 2026 leaves only the Amount 4 row. The
            // two-argument call matches nothing, because no seeded expense pairs type 1 with 2026.
            Assert.Equal(2, (await store.GetExpenses(null)).Count);
            Assert.Equal(4, (await store.GetExpenses(2026)).Single().Amount);
            Assert.Empty(await store.GetExpenses(1, 2026));
            // Results come newest first, so the March draw precedes the January one.
            Assert.Equal(3, (await store.GetMegaMillionsPastResult()).First().DrawDate.Month);
            // collection.Id is read after InsertAsync, so the Number's link relies on the insert
            // filling in the generated key.
            var info = (await store.CustomCollectionInfoForGame(3, "Lotto")).Single();
            Assert.Equal("Birthdays", info.CustomCollection.Name);
            Assert.Equal(7, info.Numbers.Single().BallNumber);
        }
    }
}
