using System;
using FormsToolkit;
using LotteryBox.Data;
using LotteryBox.Models;
using LotteryBox.Theme;
using LotteryBox.ViewModels;
using Plugin.InAppBilling;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class DailyDerbyPoolDetailTemplateSpecific : ViewCell
    {
        public DailyDerbyPoolDetailTemplateSpecific()
        {
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {
        }
    }
}
