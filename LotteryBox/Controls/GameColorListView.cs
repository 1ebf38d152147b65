using System.Linq;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class GameColorListView : ListView
    {
        public GameColorListView()
        {
        }

        /// <summary>Shows the rows again from the items</summary>
        public void Reload()
        {
            // Assigning a new copy of the list makes the view rebuild every row.
            ItemsSource = ItemsSource?.Cast<object>().ToList();
        }
    }
}
