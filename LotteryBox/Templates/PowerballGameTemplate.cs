/*
 * A NoHighlightViewCell subclass for game rows, with one private async void handler in
 * event-handler shape.
 */
using System;
using LotteryBox.Controls;
using Xamarin.Forms;
using LotteryBox.Helpers;

namespace LotteryBox.Templates
{
    public class PowerballGameTemplate : NoHighlightViewCell
    {
        public PowerballGameTemplate()
        {
        }

        private async void OnFavoriteCommand(object sender, EventArgs e)
        {
        }
    }
}
