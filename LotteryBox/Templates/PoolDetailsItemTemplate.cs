/*
 * A ViewCell subclass for pool detail rows with one private async void handler matching the event
 * signature.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PoolDetailsItemTemplate : ViewCell
    {
        public PoolDetailsItemTemplate()
        {
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
          
        }
    }
}
