/*
 * Registers a ViewCellRenderer subclass that adds nothing of its own as the iOS renderer for
 * PoolCustomViewCell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(LotteryBox.Controls.PoolCustomViewCell), typeof(LotteryBox.iOS.Renderers.PoolNoHighlightViewCellRenderer))]

namespace LotteryBox.iOS.Renderers
{
    public class PoolNoHighlightViewCellRenderer : ViewCellRenderer
    {

    }
}
