/*
 * Sends sound calls to whatever IGameAudioManager the Xamarin.Forms DependencyService supplies;
 * each call looks the service up again, and when none is registered the ?. skips the call
 * silently.
 */
namespace LotteryBox.Helpers
{
    public static class Dj
    {

        public static void PlayEffect(string fileName,float volume)
        {
            Xamarin.Forms.DependencyService.Get<LotteryBox.IContracts.IGameAudioManager>()?.PlaySound(fileName, volume);
        }

        public static void PlayAmbient(string fileName)
        {
            Xamarin.Forms.DependencyService.Get<LotteryBox.IContracts.IGameAudioManager>()?.PlayBackgroundMusic(fileName);
        }

        public static void StopAmbientSound()
        {
            Xamarin.Forms.DependencyService.Get<LotteryBox.IContracts.IGameAudioManager>()?.StopBackgroundMusic();
        }

    }
}
