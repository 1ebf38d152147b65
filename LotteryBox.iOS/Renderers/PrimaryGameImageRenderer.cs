using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms.Platform.iOS;


[assembly: Xamarin.Forms.ExportRenderer(typeof(PrimaryGameImage), typeof(PrimaryGameImageRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Primary game image renderer iOS
    /// </summary>
    public class PrimaryGameImageRenderer : ImageRenderer
    {
        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            // The base call creates the native image view, so it must come before any use of
            // Control.
            base.OnElementChanged(e);

            // Control is null when no native view exists yet.
            if (Control == null)
                return;
        }
    }
}
