/*
 * A ViewCell subclass for a favorites list row, holding two private async void handlers with the
 * (sender, EventArgs) event signature.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class FavoriteItemTemplate : ViewCell
    {
        public FavoriteItemTemplate()
        {
        }

        private async void OnRemoveFavoriteNumberCommand(object sender, EventArgs e)
        {
           
        }

        private async void OnPlayFavoriteNumberCommand(object sender, EventArgs e)
        {
           
        }
    }

}
