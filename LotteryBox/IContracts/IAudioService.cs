using System.Threading.Tasks;

namespace LotteryBox.IContracts
{
    /// <summary>The sounds of the pick and collection pages, played by the platform</summary>
    public interface IAudioService
    {
        /// <summary>
        /// SetSound takes no theme, while LoadSound and SetLabel key a sound by theme and path.
        /// </summary>
        void SetSound(string path, int loops);

        void LoadSound(string theme, string path, int loops);

        void SetLabel(string theme, string path, string label);

        void Play();

        void PlayNonLooping(string uri);

        /// <summary>
        /// The returned task lets a caller wait on the timed sound before going on.
        /// </summary>
        Task PlayForMillisecondsAsync(string uri, int milliseconds);
    }
}
