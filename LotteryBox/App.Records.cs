using System.Collections.Generic;
using System.Diagnostics;
using LotteryBox.Models;

namespace LotteryBox
{
    /// <summary>The app's mode: L (lite) shares results as text only</summary>
    public class AppMode
    {
        public bool IsL { get; set; }
    }

    public partial class App
    {
        /// <summary>
        /// One shared mode object with no setter; callers change its flags instead of replacing it.
        /// </summary>
        public static AppMode CurrentMode { get; } = new AppMode();

        /// <summary>The game the statistics are built for</summary>
        public static Enums.GameTypes GameType { get; set; } = Enums.GameTypes.PowerBall;

        /// <summary>The games whose history lines are counted</summary>
        public static List<GameInfo> cGoogleCloudGenericGames { get; } = new List<GameInfo>();

        /// <summary>
        /// Only writes to the debug output, which release builds drop; nothing is shown to the
        /// user.
        /// </summary>
        public static void UpdateStatusMessage(string operation, bool succeeded) => Debug.WriteLine($"{operation}: {(succeeded ? "done" : "failed")}");
    }

    /// <summary>The pool id of a play checked on its own, not in a pool</summary>
    public static class ConfigureApplication
    {
        /// <summary>
        /// A const, so its value is copied into callers when they compile; changing it means
        /// rebuilding them.
        /// </summary>
        public const string LotteryItemPoolId = "Own";
    }

    /// <summary>Asks the tabbed main page to show the tab at TabIndex</summary>
    public class SwitchTabsMessage
    {
        /// <summary>
        /// The same key must be used to send and to subscribe, or the message never arrives.
        /// </summary>
        public const string Name = nameof(SwitchTabsMessage);

        /// <summary>
        /// The index is not checked here; the receiver ignores indexes past the last tab.
        /// </summary>
        public SwitchTabsMessage(int mTabIndex) { TabIndex = mTabIndex; }

        public int TabIndex { get; }
    }

    /// <summary>Paints a page in the colors of the app's theme</summary>
    public static class ThemeHelpers
    {
        public static void SetBackgroundColor(Xamarin.Forms.Page page) => Translations.AppThemeHelper.SetAppTheme(page, Translations.AppThemeHelper.CurrentTheme);
    }
}

namespace LotteryBox.Translations
{
    public static class AppThemeHelper
    {
        /// <summary>The app's theme (as AppThemePage names them)</summary>
        public static string CurrentTheme { get; set; } = "Platinum";

        /// <summary>
        /// Only Dark and Midnight give black; every other name, unknown ones included, gives white.
        /// </summary>
        public static void SetAppTheme(this Xamarin.Forms.Page page, string theme) =>
            page.BackgroundColor = theme == "Dark" || theme == "Midnight" ? Xamarin.Forms.Color.Black : Xamarin.Forms.Color.White;
    }
}
