using System;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Key = LotteryBox.Enums.Key;
using FormsToolkit;
using LotteryBox.Logic.ExperiencePoints;
using LotteryBox.Logic.ProfitAndLoss;
using LotteryBox.Enums;
using LotteryBox.Data.Enums;
using LotteryBox.Logic;
using LotteryBox.ListViewAdapters;
using LotteryBox.Extensions;
using LotteryBox.Messages;
using LotteryBox.Services;
using Behaviors;
using LotteryBox.Logic.Pay;
using LotteryBox.Data.Database;
using LotteryBox.Util;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckNumbersPage : ContentPage
    {

        public CheckNumbersPage(object purchaseItem = null)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void OnChartCleared(object sender, System.EventArgs args)
        {
        }
    }
}
