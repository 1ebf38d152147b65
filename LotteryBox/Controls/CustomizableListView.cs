using Xamarin.Forms;

namespace LotteryBox.Controls
{
    /// <summary>A list view whose iOS look the renderer customizes</summary>
    public class CustomizableListView : ListView
    {
    }
}
