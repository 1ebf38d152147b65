using System;
using LotteryBox.IAP.ViewModels;
using LotteryBox.Rules;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreIAPPage : ContentPage
    {
        public RestoreIAPPage()
        {
            InitializeComponent();
        }

        public void OnButtonClicked(object sender, EventArgs e)
        {
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
