/*
 * A ViewCell subclass for history rows with two private async void handlers that match the
 * standard event signature.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.Views;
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
