// Stand-in for the settings plug-in (Plugin.Settings): the app's current settings, kept in memory.
// Notifications are off and no push-storage token is set until the app sets them.
namespace Plugin
{
    public class Settings
    {
        static readonly Settings current = new Settings();

        public static Settings CurrentSettings() => current;

        public bool NotificationsEnabled { get; set; }

        public string StorageToken { get; set; }
    }
}
