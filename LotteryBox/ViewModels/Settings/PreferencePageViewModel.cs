/*
 * Loads the preferences when the page appears and writes IsShowJackpot back to the store when it
 * changes.
 */
using System.ComponentModel;
using LotteryBox.Data;
using LotteryBox.Enums;

namespace LotteryBox.ViewModels.Settings
{
    /// <summary>The preferences page: loads the preferences once, and keeps each change in the store</summary>
    public class PreferencePageViewModel : PreferenceSettingsViewModel
    {
        bool _IsLoaded;

        public bool IsInitialized { get; private set; }

        public PreferencePageViewModel()
        {
            PropertyChanged += OnPreferenceChanged;
        }

        public async void OnAppearing()
        {
            IsInitialized = true;
            await LoadPreferencesAsync();
        }

        async void OnPreferenceChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are saved only once IsControlVisible has turned true. Before that, a change
            // to IsShowJackpot is not written back, and IsControlVisible turning false stops the
            // saving again.
            if (e.PropertyName == nameof(IsShowJackpot) && _IsLoaded)
                await App.Database.UpdatePreferenceValueAsync(PreferenceKeys.IsShowJackpot, IsShowJackpot);
            else if (e.PropertyName == nameof(IsControlVisible))
                _IsLoaded = IsControlVisible;
        }
    }
}
