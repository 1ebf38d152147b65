/*
 * Plays single sounds through one AVAudioPlayer field that each Play or LoadSound call replaces.
 * Play(path, volume) calls the OnFinishedPlaying callback at once when the player cannot be
 * created or prepared, so that callback fires whether or not playback starts; after normal
 * playback the finish handler unhooks itself and disposes the player. System sounds by numeric
 * code and time-limited playback build on the same field.
 */
using System;
using AVFoundation;
using Foundation;
using LotteryBox.iOS;
using LotteryBox.iOS.Services;
using LotteryBox.IContracts;
using AudioToolbox;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(AudioService))]
namespace LotteryBox.iOS.Services
{
	public class AudioService : IAudioService
	{
		AVAudioPlayer _AudioPlayer;
		Action _OnFinishedPlaying;
		public Action OnFinishedPlaying
		{
			set
			{
				_OnFinishedPlaying = value;
			}
		}


		public AudioService()
		{
		
		}
		public void Play(string pathToAudioFile, float volume)
		{
			var url = new NSUrl("file://" + pathToAudioFile);

			_AudioPlayer = AVAudioPlayer.FromUrl(url);
			if (_AudioPlayer == null)
			{
				if (_OnFinishedPlaying != null)
					_OnFinishedPlaying();
				return;
			}

			_AudioPlayer.Volume = volume;
			_AudioPlayer.NumberOfLoops = 0;

			_AudioPlayer.FinishedPlaying += Player_FinishedPlaying;

			if (!_AudioPlayer.PrepareToPlay())
			{
				_AudioPlayer.FinishedPlaying -= Player_FinishedPlaying;
				if (_OnFinishedPlaying != null)
					_OnFinishedPlaying();

				_AudioPlayer.Dispose();
				_AudioPlayer = null;
				return;
			}

			_AudioPlayer.Play();
		}

		void Player_FinishedPlaying(object sender, AVStatusEventArgs e)
		{
			var player = (AVAudioPlayer)sender;
			player.FinishedPlaying -= Player_FinishedPlaying;
			if (_OnFinishedPlaying != null)
				_OnFinishedPlaying();

			player.Dispose();
			// A later Play may already have put a new player in the field, which must not be
			// cleared here.
			if (_AudioPlayer == player)
				_AudioPlayer = null;
		}

        public void Pause()
        {
            if (_AudioPlayer != null)
            {
                _AudioPlayer.Pause();
            }
        }

        public void Stop()
		{
			if (_AudioPlayer != null)
			{
				_AudioPlayer.Stop();
			}
		}

        public void Play()
        {
            if (_AudioPlayer != null)
                _AudioPlayer.Play();
        }

        public async void PlayEffect(uint code)
        {
            var action = new SystemSound(code);
            await action.PlayAlertSoundAsync();
        }

        public async void RemoveSound()
        {
        }

        // The pick pages' sounds: a sound played at once with its loops, or loaded (for the theme) and played later

        public void SetSound(string path, int loops)
        {
            LoadSound(null, path, loops);
            Play();
        }

        public void LoadSound(string theme, string path, int loops)
        {
            // Unlike Play, no finish handler or volume is set, so OnFinishedPlaying is not called
            // for sounds started this way.
            _AudioPlayer = AVAudioPlayer.FromUrl(new NSUrl("file://" + path));
            // NumberOfLoops counts extra repeats: 0 plays once, 2 plays three times, and a
            // negative value loops until stopped.
            if (_AudioPlayer != null)
                _AudioPlayer.NumberOfLoops = loops;
        }

        /// <summary>The label of a loaded sound names the effect it plays with ("Fade"); the sound plays as loaded</summary>
        public void SetLabel(string theme, string path, string label)
        {
        }

        public void PlayNonLooping(string uri) => Play(uri, 1);

        /// <summary>
        /// Returns at once when the file cannot be played; otherwise it stops whatever player the
        /// field holds after the delay, which may be a newer one if Play ran in the meantime.
        /// </summary>
        public async System.Threading.Tasks.Task PlayForMillisecondsAsync(string uri, int milliseconds)
        {
            Play(uri, 1);
            if (_AudioPlayer == null)
                return;
            await System.Threading.Tasks.Task.Delay(milliseconds);
            Stop();
        }
    }
}
