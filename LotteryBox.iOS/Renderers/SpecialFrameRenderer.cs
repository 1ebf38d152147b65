/*
 * Renders SpecialFrame on iOS, copying the Forms frame's CornerRadius onto the native layer after
 * the base renderer has applied its own styling.
 */
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.SpecialFrame), typeof(LotteryBox.iOS.Renderers.SpecialFrameRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class SpecialFrameRenderer : FrameRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);

            // Element is null when the renderer has no attached frame, so the radius is copied
            // only while one is attached.
            if (Element != null)
            {
                Layer.CornerRadius = Element.CornerRadius;
            }
        }
    }
}
