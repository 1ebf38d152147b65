using System.Collections.Generic;

namespace LotteryBox.Helpers
{
    /// <summary>
    /// The user's settings: whether a user is signed in, and the notifications waiting for the user, by the
    /// pool or game they are about
    /// </summary>
    public static class UserSettings
    {
        /// <summary>Stand-in for the sign-in service, which this version of the app does not hold: the user is signed in</summary>
        public static bool IsLoggedIn { get; set; } = true;

        /// <summary>
        /// Keyed by pool or game name; Remove of an absent name changes nothing, so Cleanup may run
        /// for any pool.
        /// </summary>
        public static Dictionary<string, string> NotificationDictionary { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// The user's settings kept in secure storage, as the view models read them
    /// </summary>
    public class SecureStorageSettings
    {
        /// <summary>
        /// Reads the shared flag each time, so it follows changes to UserSettings.IsLoggedIn.
        /// </summary>
        public bool IsLoggedIn => UserSettings.IsLoggedIn;
    }

    /// <summary>
    /// The device's technical state
    /// </summary>
    public static class Technical
    {
        public static class InternetConnectivity
        {
            /// <summary>The app runs offline here: CloudKit is the local replacement</summary>
            public static bool HasInternet => false;
        }
    }
}
