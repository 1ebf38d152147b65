/*
 * Renders EvenRowCustomTableView on iOS by giving the native table a one-point transparent footer
 * view.
 */
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.EvenRowCustomTableView), typeof(LotteryBox.iOS.Renderers.EvenRowCustomTableViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class EvenRowCustomTableViewRenderer : TableViewRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.iOS.ElementChangedEventArgs<Xamarin.Forms.TableView> e)
        {
            base.OnElementChanged(e);

            // A non-null footer stops UITableView from drawing separator lines for empty filler
            // rows below the last real row; Control only exists after the base call above.
            Control.TableFooterView = new UIKit.UIView(new CoreGraphics.CGRect(0, 0, 1, 1)) { BackgroundColor = UIKit.UIColor.Clear };

        }
    }    
}
