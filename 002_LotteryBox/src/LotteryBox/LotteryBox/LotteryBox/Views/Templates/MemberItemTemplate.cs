using System;
using LotteryBox.Controls;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Performings;
using LotteryBox.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using LotteryBox.Heplers;

namespace LotteryBox.Templates
{
    public class MemberItemTemplate : ViewCell
    {
        public MemberItemTemplate()
        {
        }

        private async void OnRemoveCommand(object sender, EventArgs e)
        {
           
        }

        private async void OnChangeStatusCommand(object sender, EventArgs e)
        {
           
        }
    }

}
