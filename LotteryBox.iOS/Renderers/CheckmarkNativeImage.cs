using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Checkmark native image iOS
    /// </summary>
    public class CheckmarkNativeImage : FormsUIImageView
    {
    }
}
