using Xamarin.Forms;

namespace LotteryBox.iOS.Renderers
{
    public class NoHightLightViewCellRenderer : Xamarin.Forms.Platform.iOS.ViewCellRenderer
    {
    }
}
