/*
 * Opens the iOS share sheet for one file, wrapped in an ActivityItemSource with the title and an
 * image/jpeg type, over the view controller rendering the Forms main page; the task completes once
 * the sheet is presented.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Foundation;
using LotteryBox.iOS.Share;
using LotteryBox.IContracts;

[assembly: Dependency(typeof(ShareContent))]
namespace LotteryBox.iOS.Share
{
    public class ShareContent : IShareContent
    {

        public async Task ShareAsync(string title, string filePath)
        {
            var shareItems = new UIActivity[] { };
            var activityItems = new UIActivityItemSource[] { new ActivityItemSource (filePath, title, "image/jpeg") };
            var activityController = new UIActivityViewController(activityItems, shareItems);
            var vc = Xamarin.Forms.Platform.iOS.Platform.GetRenderer(Xamarin.Forms.Application.Current.MainPage).ViewController;
            // On iPad the sheet is shown as a popover and must be anchored, so it is attached to
            // the page's whole view.
            if (activityController.PopoverPresentationController != null)
                activityController.PopoverPresentationController.SourceView = vc.View;
            await vc.PresentViewControllerAsync(activityController, true);

        }
    }
}
