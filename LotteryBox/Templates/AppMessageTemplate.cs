/*
 * Declares a ViewCell subclass whose constructor adds nothing beyond the base cell.
 */
using System;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
	public class AppMessageTemplate : ViewCell
	{
		public AppMessageTemplate()
		{
		}

		async void Delete_Clicked(object sender, EventArgs e)
		{

		}
	}
}
