using System;
using LotteryBox.Controls;
using LotteryBox.Heplers;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Views;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
namespace LotteryBox.Templates
{
	public class HistoryItemTemplate : ViewCell
	{
		public HistoryItemTemplate()
		{
		}

        private async void OnItemCommand(object sender, EventArgs e)
        {
          
        }
		private async void OnDeleteCommand(object sender, EventArgs e)
		{
			
		}
    }
}
