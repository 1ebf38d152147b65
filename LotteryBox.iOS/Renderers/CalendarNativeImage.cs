using Foundation;
using UIKit;
using CoreGraphics;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Calendar native image iOS
    /// </summary>
    public class CalendarNativeImage : FormsUIImageView
    {
    }
}
