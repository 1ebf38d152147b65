using System;
using LotteryBox.Data;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CustomRangeItemTemplate : ViewCell
    {
        public CustomRangeItemTemplate()
        {
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {

        }

    }
}
