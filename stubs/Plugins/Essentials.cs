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

namespace Xamarin.Essentials
{
    /// <summary>Preferences, kept as key=value lines in preferences.txt under the data folder.</summary>
    public static class Preferences
    {
        static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.txt");

        static Dictionary<string, string> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool ContainsKey(string key) => Read().ContainsKey(key);

        public static bool Get(string key, bool defaultValue) => Read().TryGetValue(key, out var v) && bool.TryParse(v, out var b) ? b : defaultValue;

        public static void Set(string key, bool value)
        {
            var all = Read();
            all[key] = value.ToString();
            File.WriteAllLines(FilePath, all.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}
