using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.NoHighlightViewCell), typeof(LotteryBox.iOS.Renderers.NoHightLightViewCellRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class NoHightLightViewCellRenderer : Xamarin.Forms.Platform.iOS.ViewCellRenderer
    {
    }
}
