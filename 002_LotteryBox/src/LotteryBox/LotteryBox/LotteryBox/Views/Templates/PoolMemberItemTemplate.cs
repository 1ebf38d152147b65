using System;
using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Sections;
using LotteryBox.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PoolMemberItemTemplate : ViewCell
    {
        public PoolMemberItemTemplate()
        {
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
          
        }
    }

}
