using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Pages.PopupPages.CustomCollectionListPopupPages
{
    /// <summary>
    /// Popups are plain modal pages, so they come off the modal stack.
    /// </summary>
    public static class PopupNavigation
    {
        /// <summary>Shows a popup page over the visible page</summary>
        public static Task PushPopupAsync(this INavigation navigation, Page page) => navigation.PushModalAsync(page);
    }
}
