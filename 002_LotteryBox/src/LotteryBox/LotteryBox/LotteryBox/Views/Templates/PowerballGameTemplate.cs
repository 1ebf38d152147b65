using System;
using LotteryBox.Controls;
using LotteryBox.Localization;
using LotteryBox.Views;
using Xamarin.Forms;
using LotteryBox.Helpers;
using Syncfusion.Data;
using Syncfusion.ListView.XForms;
using LotteryBox.Performings;

namespace LotteryBox.Templates
{
    public class PowerballGameTemplate : NoHightLightViewCell
    {
        public PowerballGameTemplate()
        {
        }

        private async void OnFavoriteCommand(object sender, EventArgs e)
        {
        }
    }
}
