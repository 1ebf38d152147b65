// Stand-in for Xamarin.iOS's AVFoundation: audio players and the audio session. No sound is played: a player that
// plays reports the file that would play, and at what volume, on standard error and in AVAudioPlayer.Played, then
// finishes at once (unless it loops).
using System;
using System.Collections.Generic;
using Foundation;

namespace AVFoundation
{
    public class AVStatusEventArgs : EventArgs
    {
        public AVStatusEventArgs(bool status) { Status = status; }
        public bool Status { get; }
    }

    public class AVAudioPlayer : NSObject
    {
        /// <summary>What would have played, in order: "file at volume v".</summary>
        public static List<string> Played { get; } = new List<string>();

        internal static void Report(string what)
        {
            lock (Played) Played.Add(what);
            Console.Error.WriteLine("(sound) would play " + what);
        }

        readonly NSUrl url;

        AVAudioPlayer(NSUrl url) { this.url = url; }

        public static AVAudioPlayer FromUrl(NSUrl url) => url == null ? null : new AVAudioPlayer(url);

        public float Volume { get; set; } = 1;
        public nint NumberOfLoops { get; set; }
        public bool Playing { get; private set; }

        public event EventHandler<AVStatusEventArgs> FinishedPlaying;

        public bool PrepareToPlay() => true;

        public bool Play()
        {
            Report(url.ToString().Replace("file://", "") + " at volume " + Volume.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Playing = NumberOfLoops < 0;
            if (!Playing)
                FinishedPlaying?.Invoke(this, new AVStatusEventArgs(true));
            return true;
        }

        public void Pause() => Playing = false;

        public void Stop() => Playing = false;
    }

    public class AVPlayer : NSObject
    {
        readonly NSUrl url;

        AVPlayer(NSUrl url) { this.url = url; }

        public static AVPlayer FromUrl(NSUrl url) => new AVPlayer(url);

        public void Play() => AVAudioPlayer.Report(url.ToString().Replace("file://", "") + " at volume 1");
    }

    public enum AVAudioSessionCategory { Ambient, SoloAmbient, Playback, Record, PlayAndRecord, MultiRoute }

    public class AVAudioSession : NSObject
    {
        static readonly AVAudioSession shared = new AVAudioSession();

        public static AVAudioSession SharedInstance() => shared;

        public AVAudioSessionCategory Category { get; private set; }
        public bool Active { get; private set; }

        public NSError SetCategory(AVAudioSessionCategory category) { Category = category; return null; }

        public NSError SetActive(bool active) { Active = active; return null; }
    }
}
