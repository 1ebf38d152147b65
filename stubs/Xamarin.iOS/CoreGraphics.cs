// Stand-in for Xamarin.iOS's CoreGraphics: the geometry that the project's renderers and delegates take.
namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public partial struct CGRect
    {
        public CGRect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public static implicit operator CGRect(System.Drawing.RectangleF rect) => new CGRect(rect.X, rect.Y, rect.Width, rect.Height);
    }

    public struct CGSize
    {
        public CGSize(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class CGColor { }
}

namespace CoreGraphics
{
    public partial struct CGRect
    {
        public CGSize Size { get => new CGSize(Width, Height); set { Width = value.Width; Height = value.Height; } }
        public CGPoint Location { get => new CGPoint(X, Y); set { X = value.X; Y = value.Y; } }
    }

    /// <summary>A path (nothing is drawn) and a bitmap image's size.</summary>
    public class CGPath : Foundation.NSObject { }

    public class CGImage : Foundation.NSObject
    {
        /// <summary>
        /// These are settable here, while a Xamarin.iOS CGImage's Width and Height are read-only
        /// and come from the bitmap itself.
        /// </summary>
        public nint Width { get; set; }
        public nint Height { get; set; }
    }
}
