/*
 * A ViewCell subclass holding a private string field and two private async void handlers with the
 * (sender, EventArgs) signature; the constructor sets up nothing.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class NotificationSettingsTemplate : ViewCell
    {
        private string CompleteStatus;

        public NotificationSettingsTemplate()
        {
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
         
        }

        private async void OnEnableCommand(object sender, EventArgs e)
        {
         
        }
    }
}
