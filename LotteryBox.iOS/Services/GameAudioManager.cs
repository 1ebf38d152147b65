/*
 * Manages two AVAudioPlayers: looping background music and a one-shot sound effect.
 * PlayBackgroundMusic remembers the file, stops and disposes any current music player, then
 * creates one that repeats without end; the MusicOn setter stops the music or restarts it from the
 * remembered file, and the volume setters change only a player that already exists.
 * ActivateAudioSession sets the shared session category before activating it, and the other
 * session methods only toggle activation.
 */
using System;
using AVFoundation;
using Foundation;
using LotteryBox.iOS.Services;
using LotteryBox.IContracts;
using AudioToolbox;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(GameAudioManager))]
namespace LotteryBox.iOS.Services
{
    public class GameAudioManager : IGameAudioManager
    {
        AVAudioPlayer backgroundMusic;
        AVAudioPlayer soundEffect;
        string backgroundSong;
        bool musicOn;
        float musicVolume;
        bool effectsOn;

        public float BackgroundMusicVolume
        {
            set
            {
                if (backgroundMusic != null)
                    backgroundMusic.Volume = value;
            }
        }

        public bool MusicOn
        {
            set 
            {
                musicOn = value;
                if (!value)
                {
                    StopBackgroundMusic();
                }
                else
                {
                    // backgroundSong is null until PlayBackgroundMusic has run once, and that call
                    // then receives null.
                    PlayBackgroundMusic(backgroundSong);
                }
            }
        }

        public float MusicVolume
        {
            set
            {
                musicVolume = value;
                if (backgroundMusic != null)
                    backgroundMusic.Volume = musicVolume;
            }
        }

        public bool EffectsOn
        {
            set
            {
                if (effectsOn == value)
                    return;
                effectsOn = value;
            }
        }

        public GameAudioManager()
        {

        }


        public void ActivateAudioSession()
        {
            // The Ambient category mixes this app's audio with other apps' audio and is silenced
            // by the ring/silent switch.
            AVAudioSession.SharedInstance().SetCategory(AVAudioSessionCategory.Ambient);
            AVAudioSession.SharedInstance().SetActive(true);
        }

        public void DeactivateAudioSession()
        {
            AVAudioSession.SharedInstance().SetActive(false);
        }

        public void ReactivateAudioSession()
        {
            AVAudioSession.SharedInstance().SetActive(true);
        }

        public void PlayBackgroundMusic(string filename)
        {
            // The file name is stored before loading so MusicOn can replay it even if loading
            // fails below.
            backgroundSong = filename;
            StopBackgroundMusic();
            backgroundMusic?.Dispose();
            try
            {
                var url = new NSUrl("file://" + filename);

                backgroundMusic = AVAudioPlayer.FromUrl(url);

                if (backgroundMusic == null)
                {

                }
                else
                {
                    backgroundMusic.FinishedPlaying += OnBackgroundFinishedPlaying;
                    // -1 repeats until Stop or Pause, so reaching the end of the file does not
                    // raise FinishedPlaying.
                    backgroundMusic.NumberOfLoops = -1;
                    if (!backgroundMusic.PrepareToPlay())
                    {
                        // Play below runs whether or not PrepareToPlay succeeded; AVAudioPlayer's
                        // play prepares the player itself when needed.
                        backgroundMusic.FinishedPlaying -= OnBackgroundFinishedPlaying;
                    }
                    backgroundMusic.Play();
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// The player is stopped but kept, so RestartBackgroundMusic can resume it and
        /// PlayBackgroundMusic can later dispose it.
        /// </summary>
        public void StopBackgroundMusic()
        {
            if (backgroundMusic != null)
            {
                backgroundMusic.Stop();
            }
        }

        public void SuspendBackgroundMusic()
        {
            if (backgroundMusic != null)
            {
                backgroundMusic.Pause();
            }
        }

        public void RestartBackgroundMusic()
        {
            if (backgroundMusic != null)
            {
                backgroundMusic.Play();
            }
        }

        public void PlaySound(string filename, float volume)
        {
            var url = new NSUrl("file://" + filename);

            // Each call replaces the field without stopping the previous effect, whose own finish
            // handler still disposes it; that is why OnSoundFinishedPlaying compares before
            // clearing the field.
            soundEffect = AVAudioPlayer.FromUrl(url);
            if (soundEffect == null)
            {
                return;
            }

            soundEffect.Volume = volume;
            soundEffect.NumberOfLoops = 0;

            soundEffect.FinishedPlaying += OnSoundFinishedPlaying;

            if (!soundEffect.PrepareToPlay())
            {
                soundEffect.FinishedPlaying -= OnSoundFinishedPlaying;

                soundEffect.Dispose();
                soundEffect = null;
                return;
            }

            soundEffect.Play();
        }

        void OnSoundFinishedPlaying(object sender, AVStatusEventArgs e)
        {
            var player = (AVAudioPlayer)sender;
            player.FinishedPlaying -= OnSoundFinishedPlaying;

            player.Dispose();
            if (soundEffect == player)
                soundEffect = null;
        }

        /// <summary>
        /// Releases the music player and clears the field, so volume, stop, suspend and restart
        /// calls do nothing until PlayBackgroundMusic creates a new one.
        /// </summary>
        void OnBackgroundFinishedPlaying(object sender, AVStatusEventArgs e)
        {
            backgroundMusic.FinishedPlaying -= OnBackgroundFinishedPlaying;
            backgroundMusic.Dispose();
            backgroundMusic = null;
        }
    }
}
