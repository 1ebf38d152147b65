using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The chevron icon (drawn by its iOS renderer)</summary>
    public class ChevronImage : Image
    {
    }
}
