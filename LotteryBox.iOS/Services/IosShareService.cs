/*
 * Opens the iOS share sheet for text, a local file and a link, or, in the ticket variant, for text
 * and a file only. Each method builds its activity items on the main thread, anchors the sheet's
 * popover to the root view controller's view, and presents the sheet from the key window's root
 * controller. Blank inputs are left out of the items, and exceptions are caught and dropped, so
 * callers learn neither of failures nor of the user's choice.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.IContracts;
using Foundation;
using UIKit;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(LotteryBox.iOS.Services.IosShareService))]

namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// Ios share service
    /// </summary>
    public class IosShareService : IIosShareService
    {
        /// <summary>
        /// async Shows the social sharing menu, the message and link can be optional, depending on provides you set.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="filePath"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        async public Task ShowShareMenu(string message = null, string filePath = null, string url = null)
        {
            // Encloses the await, so exceptions thrown inside the main-thread callback are
            // swallowed here as well.
            try
            {
                // UIKit objects are created and presented on the main thread; the returned Task
                // completes once presentation has been requested, not when sharing ends.
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    var items = new List<NSObject>();

                    // Each input becomes one item only if it is not blank: a message with a null
                    // file path and a set url gives two items, the text and the link.
                    if (!string.IsNullOrWhiteSpace(message))
                        items.Add(NSObject.FromObject(message));

                    // FromFilename builds a file URL from the local path, so the sheet offers the
                    // file itself rather than the path text.
                    if (!string.IsNullOrWhiteSpace(filePath))
                        items.Add(NSObject.FromObject(NSUrl.FromFilename(filePath)));

                    // FromString treats url as a full URL string, unlike the file path above.
                    if (!string.IsNullOrWhiteSpace(url))
                        items.Add(NSObject.FromObject(NSUrl.FromString(url)));

                    //WTF apple, this fixes showing on ipad
                    var barButton = new UIBarButtonItem();
                    barButton.ValueForKey(new NSString("view"));

                    // Passing null for application activities offers only the system-provided
                    // share targets.
                    var activityController = new UIActivityViewController(items.ToArray(), null);
                    // Returns early on cancel and does nothing otherwise, so the outcome is never
                    // passed back to the caller.
                    activityController.CompletionWithItemsHandler = (activityType, completed, returnedItems, error) => {
                        // Return if cancelled
                        if (!completed)
                            return; 
                    };

                    // The sheet is presented from the root controller of the key window.
                    var window = UIApplication.SharedApplication.KeyWindow;
                    var viewController = window.RootViewController;
                    // When the sheet is shown as a popover, as on iPad, UIKit requires an anchor,
                    // which this block supplies.
                    if (activityController.PopoverPresentationController != null)
                    {
                        // Both a bar button item and a source view are set; the view and rect
                        // below position the popover over the whole root view.
                        activityController.PopoverPresentationController.BarButtonItem = barButton;
                        activityController.PopoverPresentationController.SourceView = viewController.View;
                        activityController.PopoverPresentationController.SourceRect = viewController.View.Frame;
                        activityController.PopoverPresentationController.PermittedArrowDirections = UIPopoverArrowDirection.Any;
                    }

                    // Presented with animation and no completion callback.
                    viewController.PresentViewController(activityController, true, null);
                });
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// async Shows the ticket sharing menu
        /// </summary>
        /// <param name="message"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        async public Task ShowTicketShareMenu(string message, string filePath)
        {
            // Same flow as ShowShareMenu without the url item: only the message and the file are
            // shared.
            try
            {
                // Runs on the main thread; the Task completes once presentation has been
                // requested.
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    var items = new List<NSObject>();

                    // A blank message or blank file path is left out, so passing both blank opens
                    // the sheet with no items.
                    if (!string.IsNullOrWhiteSpace(message))
                        items.Add(NSObject.FromObject(message));

                    // The path becomes a file URL so the file itself is shared.
                    if (!string.IsNullOrWhiteSpace(filePath))
                        items.Add(NSObject.FromObject(NSUrl.FromFilename(filePath)));

                    //WTF apple, this fixes showing on ipad
                    var barButton = new UIBarButtonItem();
                    barButton.ValueForKey(new NSString("view"));

                    // No custom application activities are offered.
                    var activityController = new UIActivityViewController(items.ToArray(), null);
                    // The handler only returns early on cancel; the result is not reported.
                    activityController.CompletionWithItemsHandler = (activityType, completed, returnedItems, error) => {
                        // Return if cancelled
                        if (!completed)
                            return;
                    };

                    var window = UIApplication.SharedApplication.KeyWindow;
                    var viewController = window.RootViewController;
                    // Supplies the anchor UIKit needs when the sheet is shown as a popover.
                    if (activityController.PopoverPresentationController != null)
                    {
                        activityController.PopoverPresentationController.BarButtonItem = barButton;
                        activityController.PopoverPresentationController.SourceView = viewController.View;
                        activityController.PopoverPresentationController.SourceRect = viewController.View.Frame;
                        activityController.PopoverPresentationController.PermittedArrowDirections = UIPopoverArrowDirection.Any;
                    }

                    // Presented with animation from the key window's root controller.
                    viewController.PresentViewController(activityController, true, null);
                });
            }
            catch (System.Exception) { }
        }
    }
}
