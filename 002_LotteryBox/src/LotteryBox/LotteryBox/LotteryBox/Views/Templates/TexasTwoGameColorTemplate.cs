using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Performings;
using LotteryBox.Views;
using Xamanimation;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class TexasTwoGameColorTemplate : ViewCell
    {
        public TexasTwoGameColorTemplate()
        {
        }

      
    }
}
