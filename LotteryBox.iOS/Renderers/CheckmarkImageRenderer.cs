/*
 * Registers CheckmarkImageRenderer as the iOS renderer for CheckmarkImage; it adds nothing to the
 * stock ImageRenderer, so the image is drawn exactly as the base renderer draws it.
 */
using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms.Platform.iOS;


[assembly: Xamarin.Forms.ExportRenderer(typeof(CheckmarkImage), typeof(CheckmarkImageRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Checkmark image renderer iOS
    /// </summary>
    public class CheckmarkImageRenderer : ImageRenderer
    {
        /// <summary>
        /// on element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            // The base call creates the native image view and assigns it to Control.
            base.OnElementChanged(e);

            // Control is null when no native view was created; code that touches the UIImageView
            // belongs after this guard.
            if (Control == null)
                return;
        }
    }
}
