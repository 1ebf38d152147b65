/*
 * Declares a ViewCell subclass whose constructor leaves all setup to the base ViewCell.
 */
using System;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
	public class DailyDerbyBetBucketTemplate : ViewCell
	{
		public DailyDerbyBetBucketTemplate()
		{
		}

		async void Delete_Clicked(object sender, EventArgs e)
		{

		}
	}
}
