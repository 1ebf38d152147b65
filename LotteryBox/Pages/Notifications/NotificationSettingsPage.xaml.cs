/*
 * Lists the notification settings and opens the date page of a tapped setting; the list is fetched
 * again on every appearance, so changes saved on the date page show once it closes.
 */
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages.Notifications
{
    public partial class NotificationSettingsPage : ContentPage
    {
        public NotificationSettingsPage()
        {
            InitializeComponent();
            BindingContext = new NotificationSettingsViewModel();
            NotificationSettingsListView.ItemTapped += (sender, e) =>
            {
                if (e.Item is NotificationSettingsItem item)
                    Navigation.PushAsync(new NotificationDatePage(item));
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ((NotificationSettingsViewModel)BindingContext).GetData();
        }
    }
}
