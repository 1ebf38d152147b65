using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>The calendar icon (drawn by its iOS renderer)</summary>
    public class CalendarImage : Image
    {
    }
}
