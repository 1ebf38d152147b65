/*
 * Declares a ViewCell subclass; its constructor performs no setup beyond what the base ViewCell
 * does.
 */
using System;
using LotteryBox.Data;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class DailyDerbyPoolDetailTemplate : ViewCell
    {
        public DailyDerbyPoolDetailTemplate()
        {
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {
        } 
    }
}
