using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Repository;
using LotteryBox.Services;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using static LotteryBox.Styles.Fonts;
using LotteryBox.Translations;
using System;
using FormsToolkit;
using ContentPage = Xamarin.Forms.ContentPage;
using LotteryBox.Data.Enums;
using LotteryBox.ViewModels.Popups;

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
                NotificationListView.SelectedItem = null;
            }
            catch
            {
                //ignore
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            BindingContext = new NotificationsViewModel();

            Task.Run(async () =>
            {
                await Task.Delay(500);
                if (!(BindingContext is NotificationsViewModel vm))
                    return;

                await vm.MarkAllRead();
            });
        }
    }
}
