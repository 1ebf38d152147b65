using System;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CustomGameItemTemplate : ViewCell
    {
        public CustomGameItemTemplate()
        {
        }

        void Delete_Clicked(object sender, EventArgs e)
        {
        }

        async void Edit_Clicked(object sender, EventArgs e)
        {
        }
    }
}
