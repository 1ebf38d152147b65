/*
 * A Xamarin.Forms list cell type whose parameterless constructor builds no content of its own.
 */
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
	public class DailyDerbyGameColorTemplate : ViewCell
   {
		public DailyDerbyGameColorTemplate()
		{
		}

    }
}
