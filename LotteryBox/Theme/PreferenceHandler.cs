using Xamarin.Essentials;

namespace LotteryBox.Theme
{
    /// <summary>The app's theme, kept in the preferences</summary>
    public static class PreferenceHandler
    {
        public static string Theme
        {
            // Falls back to "Midnight Springs" until a theme has been saved under the key "Theme".
            get => Preferences.Get(nameof(Theme), "Midnight Springs");
            set => Preferences.Set(nameof(Theme), value);
        }
    }
}
