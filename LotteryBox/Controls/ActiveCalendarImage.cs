using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The active calendar icon (drawn by its iOS renderer)</summary>
    public class ActiveCalendarImage : Image
    {
    }
}
