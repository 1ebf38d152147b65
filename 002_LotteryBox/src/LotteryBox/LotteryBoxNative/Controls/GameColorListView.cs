using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class GameColorListView : ListView
    {
        public GameColorListView()
        {
        }
    }
}
