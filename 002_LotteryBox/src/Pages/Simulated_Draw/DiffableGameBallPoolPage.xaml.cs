using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Services;
using LotteryBox.Services.Dependencies;
using LotteryBox.ViewModels;
using System;
using Xamarin.Forms;

namespace LotteryBox.Pages
{
    public partial class DiffableGameBallPoolPage : ContentPage
    {
        public DiffableGameBallPoolPage(GameInfo gameInfo, GameRule gameRule, Purchase currentGame, CombinationType combinationType, bool isAddToCustomPool, IPoolItemDetail selectedPoolItemDetail)
        {
            InitializeComponent();
        }

        private async void SaveButton_Clicked(object sender, EventArgs e)
        {
        }
    }
}
