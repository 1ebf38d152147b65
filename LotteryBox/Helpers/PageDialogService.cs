/*
 * Shows a one-button alert over the application's main page; the returned task completes once the
 * user dismisses it.
 */
using System.Threading.Tasks;
using LotteryBox.Data;
using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    public class PageDialogService
    {
        public static PageDialogService Instance { get; } = new PageDialogService();

        public Task WarningAsync(string title, string message, string cancel) => Application.Current.MainPage.DisplayAlert(title, message, cancel);
    }
}
