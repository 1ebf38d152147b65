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
    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The share sheet: the device stand-in has no other apps, so a request is taken and nothing is sent.</summary>
    public static class Share
    {
        public static System.Threading.Tasks.Task RequestAsync(ShareTextRequest request) => System.Threading.Tasks.Task.CompletedTask;
    }
}
