/*
 * A ViewCell subclass for list rows with two private handlers in event-handler shape, one async
 * void and one synchronous; async void lets an awaiting method still match the EventHandler
 * signature.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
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
