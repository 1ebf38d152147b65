using LotteryBox.Behaviors;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Extensions;
using LotteryBox.ListViewAdapters;
using LotteryBox.Logic.Combination;
using LotteryBox.Logic.Games;
using LotteryBox.Logic.Purchase;
using LotteryBox.Messages;
using LotteryBox.Models;
using LotteryBox.Util;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrganicPickPage : ContentPage
    {
        public OrganicPickPage(GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        async void SaveButton_Clicked(object sender, System.EventArgs e)
        {
        }
    }
}
