using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>A button that a number picker fills with the combination it picks</summary>
    public class CollectionAutoFillButton : Button
    {
    }
}
