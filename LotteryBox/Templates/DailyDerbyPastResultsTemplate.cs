/*
 * Declares a ViewCell subclass; its constructor performs no setup beyond what ViewCell itself
 * does.
 */
using System;
using LotteryBox.Services;
using LotteryBox.ViewModels;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class DailyDerbyPastResultsTemplate : ViewCell
    {
        public DailyDerbyPastResultsTemplate()
        {
        }

        void Delete_Clicked(object sender, EventArgs e)
        {
        }
    }
}
