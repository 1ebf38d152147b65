/*
 * Holds app-wide settings as static members: a support contact constant, read-only fields for
 * theme, spin sound volume and shuffle count values, and a profile key. The profile key is created
 * on first read and stored through Xamarin.Essentials preferences, so it persists across launches.
 */
namespace LotteryBox.Settings
{
    using Xamarin.Forms;
    
    public static class AppSettings
    {
        public const string SupportEmail = "support@lotteryapp.example";
        
        public static readonly string CurrentTheme;
        
        public static readonly string CurrentSpinSoundVolume;
        
        public static readonly string CurrentSimulatedShuffleCount;
        
        public static readonly float HighSpinSoundVolume;
        
        public static readonly float StandardSpinSoundVolume;
        
        public static readonly float MediumSpinSoundVolume;
        
        public static readonly float LowSpinSoundVolume;
        
        public static readonly int DefaultShuffle;
        
        public static readonly int FiveShuffle;
        
        public static readonly int SixShuffle;
        
        public static readonly int SevenShuffle;
        
        public static readonly string Platinum;
        
        public static readonly string Dark;
        
        public static readonly string Midnight;
        
        public static readonly string Cobaltlight;

        /// <summary>The key of this device's user, as the invites it sends name their sender; made once and kept in the preferences</summary>
        public static string ProfileKey
        {
            get
            {
                // Null as the default tells a missing entry apart from a stored one, and the
                // preference name is the property's own name.
                var key = Xamarin.Essentials.Preferences.Get(nameof(ProfileKey), (string)null);
                // The assignment inside the Set argument also puts the new GUID string into key,
                // so the value returned is the one just saved and later reads find it.
                if (key == null)
                    Xamarin.Essentials.Preferences.Set(nameof(ProfileKey), key = System.Guid.NewGuid().ToString());
                return key;
            }
        }
    }
}
