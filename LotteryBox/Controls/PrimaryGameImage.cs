using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The primary game's image (drawn by its iOS renderer)</summary>
    public class PrimaryGameImage : Image
    {
    }
}
