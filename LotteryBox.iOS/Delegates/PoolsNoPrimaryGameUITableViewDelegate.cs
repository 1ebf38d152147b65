/*
 * Supplies the long-press context menu for rows of a pool table backed by a
 * PoolListNoPrimaryGameSelectionViewModel. For the pressed row it builds Delete, Edit, Share and
 * Promotions actions. Each action looks up the pool at that row, stores its name in the view
 * model's SelectedPool and tags the pool's SwipeCommand. Share then passes the pool to SharePool;
 * the other actions pass it to the view model's ModifyPool command.
 */
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using CoreGraphics;

using Xamarin.Forms;


using LotteryBox.iOS.Renderers;
using LotteryBox.Views;
using LotteryBox.ViewModels;
using LotteryBox.Models;

namespace LotteryBox.iOS.Delegates
{
    public class PoolsNoPrimaryGameUITableViewDelegate : UITableViewDelegate
    {
        
        /// <summary>
        /// Supplies the Pools list and the commands every menu action invokes; it is set once, in
        /// the constructor.
        /// </summary>
        PoolListNoPrimaryGameSelectionViewModel _ViewModel;

        /// <summary>
        /// Pool picked most recently from a menu; each action overwrites it before use, so it holds
        /// whichever action ran last.
        /// </summary>
        PoolItemDetail _Pool;

        public PoolsNoPrimaryGameUITableViewDelegate(PoolListNoPrimaryGameSelectionViewModel viewModel) : base()
        {           
            _ViewModel = viewModel;            
        }

        #region PreviewingContext
        public override UIContextMenuConfiguration GetContextMenuConfiguration(UITableView tableView, NSIndexPath indexPath, CGPoint point)
        {
            #region TableView Delete
            UIMenu _Menu = null;
            // The identifier differs per row, e.g. row 3 gives "CellTableVIewSwipeConfig3".
            var ident = new NSString("CellTableVIewSwipeConfig" + indexPath.Row.ToString());
            // The menu is built inside the action provider, and each handler reads
            // Pools[indexPath.Row] only when it is chosen, so the pool comes from the list as it
            // stands at tap time.
            UIContextMenuConfiguration configuration = UIContextMenuConfiguration.Create(ident, null, suggestedActions => {


                UIAction delete = UIAction.Create("Delete", UIImage.FromBundle("trash.png"), null, c => {
                    _Pool = _ViewModel.Pools[indexPath.Row];
                    _ViewModel.SelectedPool = _Pool.Name;
                    _Pool.SwipeCommand = "Delete";
                    _ViewModel.ModifyPool.Execute(_Pool);
                });
                UIAction promotions = UIAction.Create("Promotions", UIImage.FromBundle("notification.png"), null, c => {
                    _Pool = _ViewModel.Pools[indexPath.Row];

                    _ViewModel.SelectedPool = _Pool.Name;
                    _Pool.SwipeCommand = "Promotions";
                    _ViewModel.ModifyPool.Execute(_Pool);
                });
                // Edit first awaits a login; when that returns false the handler ends without
                // touching _Pool or calling ModifyPool.
                UIAction edit = UIAction.Create("Edit", UIImage.FromBundle("edit.png"), null, async c => {
                    var isLoggedIn = false;
                    isLoggedIn = await _ViewModel.LoginFromUITableViewDelegate();
                    if (isLoggedIn)
                    {
                        _Pool = _ViewModel.Pools[indexPath.Row];

                        _ViewModel.SelectedPool = _Pool.Name;
                        _Pool.SwipeCommand = "Update";
                        await _ViewModel.ModifyPool.ExecuteAsync(_Pool);
                    }
                });
                // Share still sets SwipeCommand, but it hands the pool to SharePool rather than to
                // ModifyPool.
                UIAction share = UIAction.Create("Share", UIImage.FromBundle("share.png"), null, async c => {
                    _Pool = _ViewModel.Pools[indexPath.Row];
                    _ViewModel.SelectedPool = _Pool.Name;
                    _Pool.SwipeCommand = "Share";
                    await _ViewModel.SharePool(_Pool);
                });

                // Items appear in this order, not in declaration order, under an empty menu title.
                _Menu = UIMenu.Create("", new UIMenuElement[] { delete, edit, share, promotions });
                return _Menu;
            });
            #endregion

            return configuration;
        }

        /// <summary>
        /// Wraps the token as an NSString under the key "action", giving a one-entry dictionary.
        /// </summary>
        private Dictionary<NSString, NSObject> DictionaryFromActionIdentifier(string token)
        {
            return new Dictionary<NSString, NSObject>()
            {
                { new NSString("action"), (NSString)token }
            };
        }

        #endregion
    }
}
