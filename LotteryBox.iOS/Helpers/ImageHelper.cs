using CoreGraphics;
using UIKit;

namespace LotteryBox.iOS.Helpers
{
    /// <summary>
    /// ToTitleCase lowercases first because TextInfo.ToTitleCase leaves all-capital words as they
    /// are. Null text gives an empty string.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>The image drawn at the given size</summary>
        public static UIImage ResizeImage(UIImage sourceImage, float width, float height)
        {
            // BeginImageContext draws at scale 1, so a 40 by 40 request gives 40 by 40 pixels.
            UIGraphics.BeginImageContext(new CGSize(width, height));
            sourceImage.Draw(new CGRect(0, 0, width, height));
            // The image is taken before EndImageContext, since the context is gone after it.
            var resultImage = UIGraphics.GetImageFromCurrentImageContext();
            UIGraphics.EndImageContext();
            return resultImage;
        }

        /// <summary>Where the controller's content begins below the bars at the top of the safe area</summary>
        public static double GetBottom(this UIEdgeInsets insets, UIViewController controller) => insets.Top;

        /// <summary>The text with each word capitalized ("POWERBALL" gives "Powerball")</summary>
        public static string ToTitleCase(this string text) =>
            System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase((text ?? string.Empty).ToLower());
    }
}
