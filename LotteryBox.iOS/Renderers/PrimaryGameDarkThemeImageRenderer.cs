using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms.Platform.iOS;


[assembly: Xamarin.Forms.ExportRenderer(typeof(PrimaryGameDarkThemeImage), typeof(PrimaryGameDarkThemeImageRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Primary game dark theme image renderer iOS
    /// </summary>
    public class PrimaryGameDarkThemeImageRenderer : ImageRenderer
    {
        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);

            // The native image view exists only after the base call; a null Control means there is
            // nothing native to adjust.
            if (Control == null)
                return;
        }
    }
}
