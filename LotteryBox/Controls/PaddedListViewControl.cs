using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>A list view with padded rows (its iOS renderer pads the table's source)</summary>
    public class PaddedListViewControl : PaddedListView
    {
    }
}
