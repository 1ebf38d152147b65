namespace LotteryBox.Helpers
{
    /// <summary>The app's settings that pages share: the sound settings, and whether a settings form changed the data</summary>
    public class SettingsHelper
    {
        /// <summary>
        /// The one instance holds AudioSetting; IsFormDirty and MemberIdValues are static and
        /// shared by every instance.
        /// </summary>
        public static SettingsHelper Instance { get; } = new SettingsHelper();

        public AudioSettings AudioSetting { get; set; } = new AudioSettings();

        /// <summary>Set when a form added or changed data that other pages show</summary>
        public static bool IsFormDirty { get; set; }

        /// <summary>The ids of the members picked to receive a mail, comma separated</summary>
        public static string MemberIdValues { get; set; }
    }

    /// <summary>A sound effect, by its file</summary>
    public class SoundEffect
    {
        public string Uri { get; set; }
    }

    /// <summary>The theme the app shows now</summary>
    public static class AppPalette
    {
        /// <summary>
        /// Separate from ThemeManager.CurrentTheme, with its own default.
        /// </summary>
        public static string CurrentTheme { get; set; } = "Default";
    }
}
