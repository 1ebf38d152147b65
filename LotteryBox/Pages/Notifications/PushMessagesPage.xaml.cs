/*
 * Lists the app's push messages and opens a detail page for a tapped message. Each time the page
 * appears, it builds a fresh AppMessagesViewModel and waits for the messages to load. Half a
 * second later, a background task marks them all read.
 */
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using System;
using ContentPage = Xamarin.Forms.ContentPage;
using LotteryBox.Data.Enums;

namespace LotteryBox.Pages.Notifications
{
    public partial class PushMessagesPage : ContentPage
    {
        public PushMessagesPage()
        {
            InitializeComponent();
            NotificationListView.ItemTapped += NotificationListView_ItemTapped;
        }

        private void NotificationListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Clears the selection before navigating so the tapped row doesn't stay
                // highlighted when the user comes back.
                NotificationListView.SelectedItem = null;
                if (e.Item is AppMessageItem item)
                    Navigation.PushAsync(new AppMessageDetailPage(item));
            }
            catch
            {
                //ignore
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            BindingContext = new AppMessagesViewModel();
            // The load is awaited before mark-read is scheduled, so the messages are fetched while
            // still unread.
            await ((AppMessagesViewModel)BindingContext).GetNotifications();

            // This task isn't awaited, so OnAppearing returns right away while the 500 ms delay
            // runs in the background.
            Task.Run(async () =>
            {
                await Task.Delay(500);
                // BindingContext is read again after the delay because every appearance swaps in a
                // new view model; only the current one gets marked read.
                if (!(BindingContext is AppMessagesViewModel vm))
                    return;

                await vm.MarkAllRead();
            });
        }
    }
}
