using System;
using LotteryBox.Controls;
using LotteryBox.Localization;
using LotteryBox.Performings;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class TexasTwoStepGameTemplate : ViewCell
    {
        public TexasTwoStepGameTemplate()
        {
        }

        private async void OnFavoriteCommand(object sender, EventArgs e)
        {
        }
    }
}
