/*
 * Table view delegate for game color customization that stores the color view model from its
 * constructor and overrides no callbacks, leaving UIKit's default row handling.
 */
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Delegates{
    public class GameColorUITableViewDelegate : UITableViewDelegate{
        #region Private Variables

        CustomizeGameColorViewModel _ViewModel;
        PurchaseItem _Game;
        #endregion
        #region Constructors

        public GameColorUITableViewDelegate(CustomizeGameColorViewModel viewModel)        {
            _ViewModel = viewModel;   
        }
        #endregion
    }
}
