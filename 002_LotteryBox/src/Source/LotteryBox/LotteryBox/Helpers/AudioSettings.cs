namespace LotteryBox.Helpers
{
    public class AudioSettings
    {
        private float _BagCompletionVolume;
        private float _SaveItemVolume;
        private float _EnqueueVolume;
        private float _BallSelectrVolume;
        private bool _CanRunBagCompletionSoundEffect, _CanRunSaveItemSoundEffect ;
        public float BagCompletionVolume { set { _BagCompletionVolume = value; } }
        public float SaveItemVolume { set { _SaveItemVolume = value; } }
        public float EnqueueVolume { set { _EnqueueVolume = value; } }
        public float BallSelectrVolume { set { _BallSelectrVolume = value; } }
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
    }
}
