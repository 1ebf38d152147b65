using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.Repository;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using static LotteryBox.Data.AppEnums;

namespace LotteryBox.Pages.Notifications
{
    public partial class AppMessageDetailPage : ContentPage
    {
        public AppMessageDetailPage(AppMessageItem item)
        {
            InitializeComponent();
        }
    }
}
