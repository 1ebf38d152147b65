/*
 * Shows one app message: the tapped AppMessageItem becomes the binding context, so the XAML
 * bindings read its fields directly.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages.Notifications
{
    public partial class AppMessageDetailPage : ContentPage
    {
        public AppMessageDetailPage(AppMessageItem item)
        {
            InitializeComponent();
            BindingContext = item;
        }
    }
}
