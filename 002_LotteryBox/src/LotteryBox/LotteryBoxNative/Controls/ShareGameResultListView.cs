using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class ShareGameResultListView : ListView
    {
        public ShareGameResultListView()
        {
        }
    }
}
