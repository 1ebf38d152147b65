using System;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PastResultsTemplate : ViewCell
    {
        public PastResultsTemplate()
        {
           
        }

        void OnSolidifyButtonClicked(object sender, System.EventArgs e)
        {
            
        }
    }
}
