/*
 * Shows an in-app product's store price: the constructor builds the XAML controls, then writes the
 * product's formatted price into two labels.
 */
using System;
using LotteryBox.IAP;
using LotteryBox.Models;
using LotteryBox.IAP.ViewModels;
using LotteryBox.Rules;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.InAppBilling;
using LotteryBox.Enums;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IAPProgressPage : ContentPage
    {
        public IAPProgressPage(InAppProduct product)
        {
            InitializeComponent();

            // InitializeComponent has to run first because it creates the labels these lines
            // assign, and both labels get the same formatted string.
            lbl_price.Text = product.FormattedPrice;
            lbl_free_price.Text = product.FormattedPrice;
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
