using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The checkmark icon (drawn by its iOS renderer)</summary>
    public class CheckmarkImage : Image
    {
    }
}
