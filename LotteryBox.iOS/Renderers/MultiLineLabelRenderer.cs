/*
 * Renders MultiLineLabel on iOS as a UILabel limited to three lines that wraps at word boundaries.
 */
using Xamarin.Forms.Platform.iOS;
using Foundation;
using UIKit;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.MultiLineLabel), typeof(LotteryBox.iOS.Renderers.MultiLineLabelRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class MultiLineLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Control is null until the base renderer has created the native label, so the line
            // settings apply only once one exists.
            if (Control != null)
            {
                Control.Lines = 3;
                Control.LineBreakMode = UILineBreakMode.WordWrap;
            }

            return;
        }
    }
}
