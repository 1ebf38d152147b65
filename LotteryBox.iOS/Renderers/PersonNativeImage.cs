using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Person native image iOS
    /// </summary>
    public class PersonNativeImage : FormsUIImageView
    {
    }
}
