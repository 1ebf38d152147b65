using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Messaging
{
    /// <summary>
    /// Shows messages on the main thread
    /// </summary>
    public static class MainThreadUI
    {
        /// <summary>
        /// Shows the message over the current page; true once the user has dismissed it
        /// </summary>
        public static Task<bool> DisplaySnackbarAsync(string message)
        {
            var dismissed = new TaskCompletionSource<bool>();
            // DisplayAlert has to run on the main thread, while callers may await from any thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.DisplayAlert(null, message, "OK");
                // Set only after the alert is dismissed, so the result is always true and awaiting
                // callers resume after OK.
                dismissed.SetResult(true);
            });
            return dismissed.Task;
        }
    }
}
