using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;
using Xamanimation;

namespace LotteryBox.Templates
{
	public class DailyDerbyGameColorTemplate : ViewCell
   {
		public DailyDerbyGameColorTemplate()
		{
		}

    }
}
