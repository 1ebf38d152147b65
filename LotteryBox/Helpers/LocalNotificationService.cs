namespace LotteryBox.Helpers
{
    /// <summary>
    /// The app's local notifications: the ones waiting for the user, by the pool or game they are about
    /// </summary>
    public class LocalNotificationService
    {
        /// <summary>
        /// One shared instance; the waiting notifications live in
        /// UserSettings.NotificationDictionary, not in this object.
        /// </summary>
        public static LocalNotificationService Instance { get; } = new LocalNotificationService();

        /// <summary>Forgets the waiting notifications of a pool (its notifications were deleted)</summary>
        public void Cleanup(string name) => UserSettings.NotificationDictionary.Remove(name);
    }
}
