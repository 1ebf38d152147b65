using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Resources.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Models;
using LotteryBox.Effects;
using FormsToolkit;
using LotteryBox.Pages.Games;
using Xamanimation;
using SQLite;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class OverviewPage : ContentPage
    {

        public OverviewPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        void Vetlist_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            else
                ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ThemeHelpers.SetBackgroundColor(this);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
