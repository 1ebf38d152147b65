/*
 * Reads and writes the user's stored preference row and lists the bought subscriptions, all
 * through StoreProvider's async calls. Only the first UserPreference row is ever read or changed.
 * Writing a preference when no row exists inserts one, so the user's first change is what creates
 * the row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Enums;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        /// <summary>The app's store</summary>
        public static Task<PlatformStore> Instance() => Task.FromResult(App.Database);

        /// <summary>The user's preferences, none until the user changes one</summary>
        public async Task<UserPreference> GetPreferenceAsync()
        {
            return (await StoreProvider.GetAsync<UserPreference>()).FirstOrDefault();
        }

        public async Task<KeyValuePair<PreferenceKeys, bool>?> GetPreferenceValueAsync(PreferenceKeys key)
        {
            var preference = await GetPreferenceAsync();
            if (preference == null)
                return null;
            // The value returned is always IsShowJackpot, whatever key is passed; PreferenceKeys
            // has only that member.
            return new KeyValuePair<PreferenceKeys, bool>(key, preference.IsShowJackpot);
        }

        public async Task<int> UpdatePreferenceValueAsync(PreferenceKeys key, bool value)
        {
            var preference = await GetPreferenceAsync();
            // With no row yet, the value goes into a new row, and the count returned is the
            // insert's rather than an update's.
            if (preference == null)
                return await StoreProvider.InsertAsync(new UserPreference { IsShowJackpot = value });
            preference.IsShowJackpot = value;
            return await StoreProvider.UpdateAsync(preference);
        }

        /// <summary>The subscriptions the user has bought</summary>
        public async Task<List<AppSubscription>> GetPurchaseItemsAsync()
        {
            return (await StoreProvider.GetAsync<AppSubscription>()).ToList();
        }
    }
}
