using FormsToolkit;
using LotteryBox.Extensions;
using LotteryBox.Logic;
using LotteryBox.Models;
using LotteryBox.Messages;
using LotteryBox.Services;
using LotteryBox.Enums.BetBucket;
using LotteryBox.ListViewAdapters;
using LotteryBox.Logic.Pay;
using LotteryBox.Data.Models;
using LotteryBox.Logic.BetBucket;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetBucketPage : ContentPage
    {
        public BetBucketPage(int gameType)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void nativeListView_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            
        }
    }
}
