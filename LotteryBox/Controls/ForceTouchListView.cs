using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>A list view whose rows answer force touch on iOS</summary>
    public class ForceTouchListView : ListView
    {
    }
}
