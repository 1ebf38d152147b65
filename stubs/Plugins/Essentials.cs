// Stand-in for Xamarin.Essentials: Preferences and SecureStorage kept in a file under the data folder
// (the setting LOTTERYBOX_DATA_DIR), and MainThread on the Xamarin.Forms stand-in's main loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>The folder that keeps the app's files: LOTTERYBOX_DATA_DIR, else the user's local application data.</summary>
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LOTTERYBOX_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LotteryBox");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    /// <summary>Runs work on the Xamarin.Forms stand-in's main loop.</summary>
    public static class MainThread
    {
        public static Task InvokeOnMainThreadAsync(Action action)
        {
            var done = new TaskCompletionSource<bool>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => { try { action(); done.SetResult(true); } catch (Exception e) { done.SetException(e); } });
            return done.Task;
        }
    }

    /// <summary>The app's preferences, kept in the file Preferences.txt of the data folder (one key=value a line).</summary>
    public static class Preferences
    {
        static string File => Path.Combine(FileSystem.AppDataDirectory, "Preferences.txt");

        static Dictionary<string, string> Read() => System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
            : new Dictionary<string, string>();

        public static void Set(string key, string value)
        {
            var all = Read();
            all[key] = value;
            System.IO.File.WriteAllLines(File, all.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}

