using Xamarin.Forms.Platform.iOS;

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
