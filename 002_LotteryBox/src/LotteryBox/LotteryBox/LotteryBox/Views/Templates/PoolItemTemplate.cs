using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Views;
using LotteryBox.Controls;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using LotteryBox.Localization;

namespace LotteryBox.Templates
{
    public class PoolItemTemplate : ViewCell
    {
        public PoolItemTemplate()
        {
        }
    }
}
