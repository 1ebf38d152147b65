using System;
using LotteryBox.Controls;
using LotteryBox.Heplers;
using LotteryBox.Localization;
using LotteryBox.Performings;
using LotteryBox.Views;
using Syncfusion.ListView.XForms;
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
