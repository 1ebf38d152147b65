namespace LotteryBox.Helpers
{
    public class AudioSettings
    {
        private float _BagCompletionVolume;
        private float _SaveItemVolume;
        private float _EnqueueVolume;
        private float _BallSelectorVolume;
        private bool _CanRunBagCompletionSoundEffect, _CanRunSaveItemSoundEffect ;
        public float BagCompletionVolume { set { _BagCompletionVolume = value; } }
        public float SaveItemVolume { set { _SaveItemVolume = value; } }
        public float EnqueueVolume { set { _EnqueueVolume = value; } }
        public float BallSelectorVolume { set { _BallSelectorVolume = value; } }
        public bool CanRunBagCompletionSoundEffect { set { _CanRunBagCompletionSoundEffect = value; } }
        public bool CanRunSaveItemSoundEffect { set { _CanRunSaveItemSoundEffect = value; } }

        /// <summary>The sound effects of the pick pages</summary>
        public System.Collections.Generic.Dictionary<LotteryBox.Enums.ViewSFX, SoundEffect> ManageSFX { get; } =
            new System.Collections.Generic.Dictionary<LotteryBox.Enums.ViewSFX, SoundEffect>
            {
                [LotteryBox.Enums.ViewSFX.Save] = new SoundEffect { Uri = "Sounds/Save.mp3" },
                [LotteryBox.Enums.ViewSFX.ClickMain] = new SoundEffect { Uri = "Sounds/ClickMain.mp3" },
                [LotteryBox.Enums.ViewSFX.ClickMega] = new SoundEffect { Uri = "Sounds/ClickMega.mp3" }
            };

        /// <summary>How many times the simulated draw shuffles its ball pool before a ball is drawn, and the volume of its spin sound</summary>
        public int NumberOfShuffles { get; set; } = 1;
        /// <summary>
        /// Defaults of 1 apply until Settings is read.
        /// </summary>
        public float SpinVolume { get; set; } = 1;

        /// <summary>The settings being changed</summary>
        public static AudioSettings Current { get; private set; } = new AudioSettings();

        /// <summary>The kept settings (in the preferences): reading them makes them the current ones, setting them keeps them</summary>
        public static AudioSettings Settings
        {
            // Each read makes a new object from the preferences and makes it Current, so changes
            // not yet saved on Current are lost. Stored text that is not a number makes Parse
            // throw. The volume is read in the invariant culture to match how it is written.
            get => Current = new AudioSettings
            {
                NumberOfShuffles = int.Parse(Xamarin.Essentials.Preferences.Get(nameof(NumberOfShuffles), "1")),
                SpinVolume = float.Parse(Xamarin.Essentials.Preferences.Get(nameof(SpinVolume), "1"), System.Globalization.CultureInfo.InvariantCulture)
            };
            set
            {
                Xamarin.Essentials.Preferences.Set(nameof(NumberOfShuffles), value.NumberOfShuffles.ToString());
                // Always written with '.' as the decimal point, so "0.5" reads back the same under
                // any device culture.
                Xamarin.Essentials.Preferences.Set(nameof(SpinVolume), value.SpinVolume.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Current becomes the saved object itself, so later changes to it show up in
                // Current.
                Current = value;
            }
        }
    }
}
