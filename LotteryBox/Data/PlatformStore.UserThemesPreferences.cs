/*
 * Keeps the user's record, the stored themes and the theme preferences in the local store through
 * StoreProvider. Each method awaits StoreProvider reads or writes and returns an int: a row count,
 * or on the lookup paths a row Id or -1. AddThemeToCollectionAsync ties the parts together. It
 * adds a theme row, finds that row's Id by name with GetIdAsync, turns off the old preference with
 * UpdatePreferenceAsync, and records a new active one with AddPreferenceAsync. Preferences are
 * matched by the pair of type and value rather than by Id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using LotteryBox.Data.Models;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        /// <summary>
        /// Inserts item when GetUserAsync finds no user and updates it otherwise. The update
        /// matches on item's primary key, so item must carry the stored row's Id.
        /// </summary>
        public async Task<int> UpdateUserAsync(AppUser item)
        {
            int result = default;
            var user = await GetUserAsync();
            if (user is null)
            {
                result = await StoreProvider.InsertAsync(item);
            }
            else
            {
                // Update values
                result = await StoreProvider.UpdateAsync(item);
            }

            return result;
        }

        public async Task<int> AddAppThemeAsync(AppTheme item)
        {
            var result = await StoreProvider.InsertAsync(item);
            return result;
        }

        /// <summary>
        /// Runs four steps in this order: inserts an AppTheme named after selected, looks up its Id
        /// by that name, deactivates the preference matching previous's type and value, and inserts
        /// an active preference that points at the Id. The lookup must come after the insert so the
        /// new row exists. If a theme with the same name was already stored, the earlier row's Id
        /// is used.
        /// </summary>
        public async Task<int> AddThemeToCollectionAsync(AppPreference previous, AvailableTheme selected)
        {
            int result = default;

            // Create the Theme entry
            result = await AddAppThemeAsync(new AppTheme()
            {
                Theme = selected.Name
            });

            // Get the theme ID for the preferences
            var id = await GetIdAsync<AppTheme>("Theme", selected.Name);

            // Update the current preference to alter, and the availability of the pref
            result = await UpdatePreferenceAsync(previous.PreferenceType, previous.PreferenceValue, isActive: false);

            // Create new preference for the new theme
            result = await AddPreferenceAsync(selected.IsExclusive ? AppPreferenceType.ExclusiveTheme : AppPreferenceType.SubscriptionTheme, id, true);

            // Only the last insert's count comes back; the earlier steps' results are overwritten.
            return result;
        }

        /// <summary>
        /// Stores the enum as its int, the form that UpdatePreferenceAsync compares against.
        /// </summary>
        public async Task<int> AddPreferenceAsync(AppPreferenceType preferenceType, int preferenceValue, bool isActive)
        {
            var result = await StoreProvider.InsertAsync<AppPreference>(new AppPreference()
            {
                PreferenceType = (int)preferenceType,
                PreferenceValue = preferenceValue,
                IsActive = isActive
            });
            return result;
        }

        /// <summary>
        /// Handles only T = AppTheme. It loads every theme and compares Theme with value, returning
        /// the first match's Id. It returns -1 when no theme matches or when T is any other type.
        /// </summary>
        [SuppressMessage("Style", "IDE0057:Use range operator", Justification = "LINQ Query")]
        public async Task<int> GetIdAsync<T>(string columnName, string value)
        {
            var memberInfo = typeof(T);
            var tableName = memberInfo.Name;

            if (tableName == nameof(AppTheme))
            {
                var themes = (await StoreProvider.GetAsync<AppTheme>()).ToList();

                if (themes != null)
                {
                    // If two themes share a name, the first one stored wins.
                    var actualTheme = themes.Where((theme) => theme.Theme == value).FirstOrDefault();

                    if (actualTheme != null)
                    {
                        return actualTheme.Id;
                    }
                    return -1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// The row is matched by Id; callers may pass AppTheme or a subtype.
        /// </summary>
        public async Task<int> UpdateThemeAsync<T>(T item) where T : AppTheme
        {
            var result = await StoreProvider.UpdateAsync<T>(item);
            return result;
        }

        /// <summary>
        /// Loads all preferences and takes the first whose type and value both match, then saves it
        /// with the new IsActive. For example, (2, 5, false) against a stored (2, 5, true) saves
        /// that row as inactive and returns 1. With no match, doCreate = true inserts a new row and
        /// false returns -1.
        /// </summary>
        public async Task<int> UpdatePreferenceAsync(int preferenceType, int preferenceValue, bool isActive, bool doCreate = false)
        {
            var preferences = await GetPreferencesAsync();

            if (preferences != null)
            {
                var preference = preferences.Where(pref => pref.PreferenceType == preferenceType && pref.PreferenceValue == preferenceValue).FirstOrDefault();

                if (preference != null)
                {
                    preference.IsActive = isActive;

                    var result = await StoreProvider.UpdateAsync<AppPreference>(preference);

                    return result;
                }
                else if (preference == null && doCreate)
                {
                    var result = await StoreProvider.InsertAsync<AppPreference>(new AppPreference()
                    {
                        PreferenceType = preferenceType,
                        PreferenceValue = preferenceValue,
                        IsActive = isActive
                    });

                    return result;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }


        /// <summary>
        /// Inserts like AddAppThemeAsync; the -1 start is always replaced by the insert's count.
        /// </summary>
        public async Task<int> CreateAppThemeAsync(AppTheme item)
        {
            int result = -1;
            result = await StoreProvider.InsertAsync(item);
            return result;
        }
    }
}
