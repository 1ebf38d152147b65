using LotteryBox.IContracts;
using System.Threading.Tasks;
using System;
using AVFoundation;

[assembly: Xamarin.Forms.Dependency(typeof(LotteryBox.iOS.Services.SoundImplementation))]

namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// Sound implementation iOS
    /// </summary>
    public class SoundImplementation : IiOSSound
    {
        /// <summary>
        /// async play letter tapped sound
        /// </summary>
        async public void LetterTappedSound()
        {
           await Task.Delay(1);
        }

        /// <summary>
        /// play sound
        /// </summary>
        public void PlaySound()
        {
            // Only writes to the console; no audio is played.
            System.Console.WriteLine("Play Sound!");
        }

        /// <summary>
        /// async play button new sound
        /// </summary>
        async public void PlayButtonNew()
        {
            await Task.Delay(1);
        }

        /// <summary>
        /// async play button replay sound
        /// </summary>
        async public void PlayButtonReplay()
        {
            await Task.Delay(1);
        }

        /// <summary>
        /// async play bag completion sound
        /// </summary>
        async public void PlayBagCompletionSound()
        {
            await Task.Delay(1);
        }

        /// <summary>
        /// async play effect
        /// </summary>
        /// <param name="code"></param>
        async public void PlayEffect(uint code)
        {
            await Task.Delay(1);

            // Codes 0 and 1 each play one bundled mp3 through a new AVPlayer; any other code plays
            // nothing.
            switch (code)
            {
                case 0:
                    {
                        //let the secret go
                        var player = AVPlayer.FromUrl(Foundation.NSUrl.FromFilename("cast_spell_shadow_05.mp3"));
                        player.Play();
                        break;
                    }
                case 1:
                    {
                        //Explosion
                        var player = AVPlayer.FromUrl(Foundation.NSUrl.FromFilename("ES_Wind_Emanate_SFX_01.mp3"));
                        player.Play();
                        break;
                    }
                default:
                    return;
            }
        }
    }
}
