using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Cart native image iOS
    /// </summary>
    public class CartNativeImage : FormsUIImageView
    {
    }
}
