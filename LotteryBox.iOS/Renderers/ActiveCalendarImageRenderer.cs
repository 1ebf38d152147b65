using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms.Platform.iOS;


[assembly: Xamarin.Forms.ExportRenderer(typeof(ActiveCalendarImage), typeof(ActiveCalendarImageRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Active calendar image renderer iOS
    /// </summary>
    public class ActiveCalendarImageRenderer : ImageRenderer
    {
        /// <summary>
        /// on element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            // The base call creates the native image view, so it must run before Control is read.
            base.OnElementChanged(e);

            // Control is null when no native view exists yet.
            if (Control == null)
                return;
        }
    }
}
