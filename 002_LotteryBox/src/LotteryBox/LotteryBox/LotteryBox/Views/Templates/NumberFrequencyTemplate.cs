using LotteryBox.Controls;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;

namespace LotteryBox.Templates
{
    public class NumberFrequencyTemplate : ViewCell
    {
        public NumberFrequencyTemplate()
        {
        }
    }
}
