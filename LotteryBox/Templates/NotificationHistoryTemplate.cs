/*
 * A ViewCell subclass for notification history rows with one private async void handler in
 * event-handler shape.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class NotificationHistoryTemplate : ViewCell
    {
        public NotificationHistoryTemplate()
        {
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
           
        }
    }
}
