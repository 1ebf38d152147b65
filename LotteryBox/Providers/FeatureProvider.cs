/*
 * Defines a provider class containing nothing except an empty constructor.
 */
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.Providers
{
	public class FeatureProvider
	{
		public FeatureProvider()
		{
		}
	}
}
