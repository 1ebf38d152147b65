/*
 * Shows alerts over the main page and writes log lines to debug output. With no application or
 * main page, no alert is shown and an already finished task is returned.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    public static class AppHelpers
    {
        /// <summary>Shows a message over the visible page</summary>
        public static Task DisplayAlert(string title, string message) =>
            Application.Current?.MainPage?.DisplayAlert(title, message, "OK") ?? Task.CompletedTask;

        public static void WriteLog(string message) => Debug.WriteLine(message);
    }
}
