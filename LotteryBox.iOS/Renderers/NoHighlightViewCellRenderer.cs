/*
 * Maps NoHighlightViewCell to the stock iOS view-cell renderer, adding no behaviour of its own.
 */
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.NoHighlightViewCell), typeof(LotteryBox.iOS.Renderers.NoHighlightViewCellRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class NoHighlightViewCellRenderer : Xamarin.Forms.Platform.iOS.ViewCellRenderer
    {
    }
}
