/*
 * Declares a ViewCell subclass; its constructor runs only the base ViewCell setup and assigns no
 * View of its own.
 */
using System;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using LotteryBox.Data;

namespace LotteryBox.Templates
{
    public class BetBucketItemTemplate : ViewCell
    {
        public BetBucketItemTemplate()
        {
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {

        }
    }
}
