// Stand-in for Xamarin.iOS's CoreGraphics: the geometry that the project's renderers and delegates take.
namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }
}
