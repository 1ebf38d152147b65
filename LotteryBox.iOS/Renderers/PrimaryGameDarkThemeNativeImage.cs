using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;


namespace LotteryBox.iOS.Renderers
{

    /// <summary>
    /// Primary game dark theme native image iOS
    /// </summary>
    public class PrimaryGameDarkThemeNativeImage : FormsUIImageView
    {
    }
}
