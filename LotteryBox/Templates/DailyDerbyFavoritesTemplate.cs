/*
 * Declares a ViewCell subclass whose constructor relies entirely on the base ViewCell's setup.
 */
using System;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
	public class DailyDerbyFavoritesTemplate : ViewCell
	{
		public DailyDerbyFavoritesTemplate()
		{
		}

		async void Delete_Clicked(object sender, EventArgs e)
		{
		}

		async void Edit_Clicked(object sender, EventArgs e)
		{
		}
	}
}
