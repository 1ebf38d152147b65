/*
 * Draws a border around the native field of CustomPickerTransparent on iOS, using the picker's own
 * line colour and line width.
 */
using Xamarin.Forms.Platform.iOS;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.CustomPickerTransparent), typeof(LotteryBox.iOS.Renderers.TransparentPickerRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class TransparentPickerRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            var picker = e.NewElement as CustomPickerTransparent;
            // Control appears only after the base call, and the cast gives null when the element
            // is detached or of another picker type, so both checks guard the border settings.
            if (Control != null && picker != null)
            {
                Control.Layer.BorderColor = picker._ColorLine.Value.ToUIColor().CGColor;
                Control.Layer.BorderWidth = (float)picker._WidthLine;
            }
        }
    }
}
