/*
 * Table view delegate for the custom game collection page that only keeps the view model it was
 * built with; it overrides no table callbacks, so UIKit's default row behavior applies.
 */
using Foundation;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Delegates{
    public class CustomCollectionUITableViewDelegate : UITableViewDelegate{
        #region Private Variables

        CustomGameCollectionPageViewModel _ViewModel;
        CustomCollectionItem _customCollectionItem;
        #endregion
        #region Constructors

        public CustomCollectionUITableViewDelegate(CustomGameCollectionPageViewModel viewModel)        {
            _ViewModel = viewModel;   
        }
        #endregion
    }
}
