/*
 * Gives pages one place to show messages. Every one-argument send method shows the same snackbar
 * through MainThreadUI, and three of them pass back its bool. SendAsync with a title and
 * SendQuestion open an alert dialog on Application.Current.MainPage.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Messaging
{
    public static class AppMessagingService
    {
        public async static Task SendAsync(string message)
        {
            await MainThreadUI.DisplaySnackbarAsync(message);
        }
        public async static Task SendAsync(string title, string message)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, "Ok");
        }
        public async static Task SendMessageErrorAsync(string message)
        {
            await MainThreadUI.DisplaySnackbarAsync(message);
        }
        public async static Task<bool> SendMessageNeutralAsync(string message)
        {
            return await MainThreadUI.DisplaySnackbarAsync(message);
        }
        public async static Task<bool> SendQuestion(string message)
        {
            // Returns true when the user taps Yes and false for No.
            return await Application.Current.MainPage.DisplayAlert("Alert", message, "Yes", "No");
        }
        public async static Task<bool> SendMessageCorrectAsync(string message)
        {
            return await  MainThreadUI.DisplaySnackbarAsync(message);
        }
    }
}
