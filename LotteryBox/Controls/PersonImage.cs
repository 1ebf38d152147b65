using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The person icon (drawn by its iOS renderer)</summary>
    public class PersonImage : Image
    {
    }
}
