using LotteryBox.Controls;
using UIKit;

namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// The padded list view's table source: it keeps the list view, its table and the table's original source
    /// </summary>
    public class PaddedListViewSource : UITableViewSource
    {
        UITableViewSource originalSource = null;
        PaddedListViewControl element;
        UITableView tableView;

        /// <summary>
        /// Takes the control, its native table and the source the renderer had before, and stores
        /// all three without null checks.
        /// </summary>
        public PaddedListViewSource(PaddedListViewControl element, UITableView tableView, UITableViewSource originalSource)
        {
            this.element = element;
            this.tableView = tableView;
            this.originalSource = originalSource;
        }
    }
}
