using System;
using FormsToolkit;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Pages.Game_List;
using LotteryBox.IAP;
using LotteryBox.Resources.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDescriptionPage : ContentPage
    {
        public GameDescriptionPage(InAppProduct product)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ThemeHelpers.SetBackgroundColor(this);
        }

        protected void OnPreviewClicked(object sender, EventArgs e)
        {

        }
    }
}
