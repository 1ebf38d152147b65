using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Performings;
using LotteryBox.Views;
using Xamarin.Forms;
using FormsToolkit;

namespace LotteryBox.Templates
{
    public class PlayItemTemplate : ViewCell
    {
        public PlayItemTemplate()
        {
           
        }

       
    }
}
