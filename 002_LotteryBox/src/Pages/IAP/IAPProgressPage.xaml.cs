using System;
using LotteryBox.IAP;
using LotteryBox.Models;
using LotteryBox.IAP.ViewModels;
using LotteryBox.Rules;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.InAppBilling;
using FormsToolkit;
using LotteryBox.Business.Helpers;
using Xamanimation;
using Syncfusion.SfChart.XForms;
using LotteryBox.Enums;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IAPProgressPage : ContentPage
    {
        public IAPProgressPage(InAppProduct product)
        {
            InitializeComponent();

            lbl_price.Text = product.Price;
            lbl_free_price.Text = product.Price;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        async void StartButton_Clicked(object sender, EventArgs e)
        {
        }
    }
}
