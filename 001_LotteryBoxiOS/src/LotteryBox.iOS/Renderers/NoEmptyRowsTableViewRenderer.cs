using Xamarin.Forms.Platform.iOS;

namespace LotteryBox.iOS.Renderers
{
    public class NoEmptyRowsTableViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.iOS.ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            Control.SeparatorInset = UIKit.UIEdgeInsets.Zero;

            return;
        }
    }
}
