/*
 * Table view delegate for the feed page that holds the feed view model and replaces row selection
 * with an empty handler, so tapping a row does nothing here.
 */
using Foundation;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Delegates{
    public class FeedUITableViewDelegate : UITableViewDelegate{
        #region Private Variables

        FeedPageViewModel _ViewModel;
        PurchaseItem _Game;
        #endregion

        #region Constructors

        public FeedUITableViewDelegate(FeedPageViewModel viewModel)        {
            _ViewModel = viewModel;   
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Must return void to match the base override, so any awaited work added here runs without
        /// the caller waiting for it.
        /// </summary>
        public async override void RowSelected(UITableView tableView, NSIndexPath indexPath)     {              

        }
        #endregion

    }
}
