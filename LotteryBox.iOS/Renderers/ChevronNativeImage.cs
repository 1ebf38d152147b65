using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Chevron native image iOS
    /// </summary>
    public class ChevronNativeImage : FormsUIImageView
    {
    }
}
