using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class NoEmptyRowListView : ListView
    {
        public NoEmptyRowListView()
        {
        }

        /// <summary>Shows the rows of the items again, as they are now</summary>
        public void Reload()
        {
            // Clearing the source and setting it back makes every row be built again, even when
            // the collection is the same.
            var items = ItemsSource;
            ItemsSource = null;
            ItemsSource = items;
        }
    }
}
