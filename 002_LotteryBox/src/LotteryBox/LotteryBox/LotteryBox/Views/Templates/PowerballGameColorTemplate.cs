using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Performings;
using LotteryBox.Views;
using Xamanimation;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;

namespace LotteryBox.Templates
{
    public class PowerballGameColorTemplate : NoHightLightViewCell
    {
        public PowerballGameColorTemplate()
        {
        }

       
    }
}
