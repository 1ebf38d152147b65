// Stand-in for Xamarin.iOS's AudioToolbox: system sounds. None is played: playing one reports its id as
// AVFoundation's players report their files.
using System.Threading.Tasks;

namespace AudioToolbox
{
    public class SystemSound
    {
        public SystemSound(uint soundId) { SoundId = soundId; }

        public uint SoundId { get; }

        public Task PlayAlertSoundAsync()
        {
            AVFoundation.AVAudioPlayer.Report("system sound " + SoundId);
            return Task.CompletedTask;
        }
    }
}
