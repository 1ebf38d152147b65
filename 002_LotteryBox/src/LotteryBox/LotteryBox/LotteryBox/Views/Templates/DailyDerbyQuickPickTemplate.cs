using System;
using LotteryBox.Controls;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Sections;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class DailyDerbyQuickPickTemplate : ViewCell
    {
        public DailyDerbyQuickPickTemplate()
        {
        }

        private async void OnAddRemoveCommand(object sender, EventArgs e)
        {
        }


        private void OnShareCommand(object sender, EventArgs e)
        {
           
        }
    }
}
