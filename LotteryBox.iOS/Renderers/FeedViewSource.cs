using LotteryBox.Models;
using LotteryBox.ViewModels;
using System.Collections.Generic;
using UIKit;

namespace LotteryBox.iOS.Renderers
{   
    /// <summary>
    /// Feed view source iOS
    /// </summary>
    public class FeedViewSource : UITableViewSource
    {
        UITableViewSource originalSource = null;
        List<PurchaseItem> TableItems;
        /// <summary>
        /// This is the reuse identifier for dequeuing cells, and it must match the identifier cells
        /// are created or registered with.
        /// </summary>
        string CellIdentifier = "FeedcontentCell";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LotteryBox.iOS.Renderers.FeedViewSource"/> class.
        /// </summary>
        /// <param name="vm">Vm.</param>
        public FeedViewSource(FeedPageViewModel vm)
        {
            
        }
    }
}
