/*
 * Styles the CustomTabbedPage tab bar on iOS each time its view is about to appear: white tint for
 * the selected item, and the app's shared bar colour as background.
 */
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.CustomTabbedPage), typeof(LotteryBox.iOS.Renderers.TabBarRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class TabBarRenderer : TabbedRenderer
    {
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            if (this.TabBar != null)
            {
                this.TabBar.TintColor = UIKit.UIColor.White;
                this.TabBar.BarTintColor = LotteryBox.CloneFrequenceColors.BarColor.ToUIColor();
            }
        }
    }
}
