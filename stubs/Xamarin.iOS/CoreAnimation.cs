// Stand-in for Xamarin.iOS's CoreAnimation: the layer that the renderers round and outline. Nothing is drawn.
namespace CoreAnimation
{
    public class CALayer : Foundation.NSObject
    {
        public double CornerRadius { get; set; }
        public CoreGraphics.CGColor BorderColor { get; set; }
        public double BorderWidth { get; set; }
    }
}
