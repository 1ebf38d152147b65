using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Active calendar native image iOS
    /// </summary>
    public class ActiveCalendarNativeImage : FormsUIImageView
    {
    }
}
