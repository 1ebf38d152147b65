using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Primary game native image iOS
    /// </summary>
    public class PrimaryGameNativeImage : FormsUIImageView
    {
    }
}
