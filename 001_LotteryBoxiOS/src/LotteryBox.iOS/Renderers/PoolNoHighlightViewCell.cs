using Xamarin.Forms.Platform.iOS;

namespace LotteryBox.iOS.Renderers
{
    public class PoolNoHighlightViewCell : ViewCellRenderer
    {

    }
}
