/*
 * Edits the date range of one notification setting. Each time the page appears, the view model
 * loads the setting by its game's AltId and its ID. Save writes the view model's start date, end
 * date and container name back under that ID, then goes back.
 */
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages.Notifications
{
    public partial class NotificationDatePage : ContentPage
    {
        readonly NotificationSettingsItem _Item;

        public NotificationDatePage(NotificationSettingsItem item)
        {
            InitializeComponent();
            _Item = item;
            BindingContext = new NotificationDateViewModel { NotificationSettingsItem = item };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ((NotificationDateViewModel)BindingContext).LoadNotificationSettings(_Item.LotteryGame.AltId, _Item.ID);
        }

        async void OnSaveClicked(object sender, System.EventArgs e)
        {
            var viewModel = (NotificationDateViewModel)BindingContext;
            await viewModel.UpdateNotification(_Item.ID, viewModel.StartDate, viewModel.EndDate, viewModel.ContainerName);
            await Navigation.PopAsync();
        }
    }
}
