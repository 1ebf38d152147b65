using System;
using LotteryBox.Heplers;
using LotteryBox.Models;
using LotteryBox.Views;
using LotteryBox.Controls;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using LotteryBox.Localization;

namespace LotteryBox.Templates
{
    public class ExpenseItemTemplate : ViewCell
    {
        public ExpenseItemTemplate()
        {
        }

        private async void OnAddOrderCommand(object sender, EventArgs e)
        {
          
        }
    }
}
