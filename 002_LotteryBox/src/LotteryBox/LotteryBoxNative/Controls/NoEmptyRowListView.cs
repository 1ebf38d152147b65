using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class NoEmptyRowListView : ListView
    {
        public NoEmptyRowListView()
        {
        }
    }
}
