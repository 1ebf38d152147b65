namespace LotteryBox.Enums
{
    /// <summary>The loudness of the spin sound (AppSettings' High, Standard, Medium and Low spin sound volumes)</summary>
    public enum SpinSoundVolumeType
    {
        /// <summary>
        /// Numbered from 0, High first; the number is a choice, not a volume.
        /// </summary>
        High,
        Standard,
        Medium,
        Low
    }
}
