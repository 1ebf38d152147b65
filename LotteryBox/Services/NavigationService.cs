/*
 * Extension methods on Xamarin.Forms INavigation that drop a push request while any earlier push
 * through either method is still awaited, sharing one static flag.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Services
{
	public static class NavigationService
	{
		static bool navigating = false;

		public static async Task PushAsyncSafe(this INavigation navigation, Page page, bool animate = true)
		{
			// A call arriving while the flag is set returns immediately; the page is discarded,
			// not queued.
			if (!navigating)
			{
				navigating = true;
				await navigation.PushAsync(page, animate);
				navigating = false;
			}
		}

		public static async Task PushModalAsyncSafe(this INavigation navigation, Page page, bool animate = true)
		{
			if (!navigating)
			{
				navigating = true;
				await navigation.PushModalAsync(page, animate);
				navigating = false;
			}
		}
	}
}
