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
