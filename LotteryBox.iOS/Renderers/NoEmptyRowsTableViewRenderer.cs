/*
 * Renders NoEmptyRowListView on iOS with cell separators that run edge to edge.
 */
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.NoEmptyRowListView), typeof(LotteryBox.iOS.Renderers.NoEmptyRowsTableViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class NoEmptyRowsTableViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.iOS.ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            // A zero inset removes the default left indent of each separator; Control comes from
            // the base call, so that call must stay first.
            Control.SeparatorInset = UIKit.UIEdgeInsets.Zero;

            return;
        }
    }
}
