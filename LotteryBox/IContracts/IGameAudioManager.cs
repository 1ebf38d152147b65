namespace LotteryBox.IContracts
{
    /// <summary>The game's sounds that the platform plays: sound effects at a volume, and the looping background music</summary>
    public interface IGameAudioManager
    {
        void PlaySound(string filename, float volume);

        /// <summary>
        /// The music loops until StopBackgroundMusic is called.
        /// </summary>
        void PlayBackgroundMusic(string filename);

        /// <summary>
        /// Stops only the background music, not sound effects started by PlaySound.
        /// </summary>
        void StopBackgroundMusic();
    }
}
