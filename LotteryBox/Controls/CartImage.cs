using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The cart icon (drawn by its iOS renderer)</summary>
    public class CartImage : Image
    {
    }
}
