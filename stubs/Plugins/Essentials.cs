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
}

namespace Xamarin.Essentials
{
    /// <summary>The app's preferences: kept in Preferences.json in the data folder (FileSystem.AppDataDirectory).</summary>
    public static class Preferences
    {
        internal static readonly object Gate = new object();
        static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "Preferences.json");

        internal static Dictionary<string, string> Read()
        {
            lock (Gate)
                return File.Exists(FilePath)
                    ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
        }

        internal static void Write(string key, string value)
        {
            lock (Gate)
            {
                var all = Read();
                all[key] = value;
                File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(all));
            }
        }

        public static string Get(string key, string defaultValue) => Read().TryGetValue(key, out var value) ? value : defaultValue;

        public static void Set(string key, string value) => Write(key, value);

        public static bool ContainsKey(string key) => Read().ContainsKey(key);

        public static bool Get(string key, bool defaultValue) => Read().TryGetValue(key, out var v) && bool.TryParse(v, out var b) ? b : defaultValue;
    }

    /// <summary>Secure storage: kept beside the preferences, under keys of its own.</summary>
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) =>
            Task.FromResult(Preferences.Read().TryGetValue("SecureStorage." + key, out var value) ? value : null);
    }

    /// <summary>Opening a link: there is no browser here, so nothing is opened.</summary>
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri) => Task.CompletedTask;
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message = null) : base(message) { }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The share sheet: the device stand-in has no other apps, so nothing is sent; it reports the shared text as an alert titled "Shared".</summary>
    public static class Share
    {
        public static System.Threading.Tasks.Task RequestAsync(ShareTextRequest request) => Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Shared", request.Text, "OK");
    }
}

namespace Xamarin.Essentials
{
    /// <summary>The clipboard, kept in memory.</summary>
    public static class Clipboard
    {
        static string text;
        public static Task<string> GetTextAsync() => Task.FromResult(text);
        public static Task SetTextAsync(string value) { text = value; return Task.CompletedTask; }
    }
}
