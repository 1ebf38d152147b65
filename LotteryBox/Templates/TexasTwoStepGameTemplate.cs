/*
 * A ViewCell subclass for game rows with a single private async void handler matching the event
 * signature.
 */
using System;
using LotteryBox.Controls;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class TexasTwoStepGameTemplate : ViewCell
    {
        public TexasTwoStepGameTemplate()
        {
        }

        private async void OnFavoriteCommand(object sender, EventArgs e)
        {
        }
    }
}
