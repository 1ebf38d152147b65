/*
 * Registers an iOS scroll-view renderer for AlwaysScrollView that turns on vertical bounce, so the
 * view rubber-bands even when its content is shorter than the visible area.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LotteryBox.iOS.Renderers;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.AlwaysScrollView), typeof(LotteryBox.iOS.Renderers.AlwaysScrollViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class AlwaysScrollViewRenderer: ScrollViewRenderer
    {
        public static void Initialize()
        {
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);
            AlwaysBounceVertical = true;
        }
    }
}
