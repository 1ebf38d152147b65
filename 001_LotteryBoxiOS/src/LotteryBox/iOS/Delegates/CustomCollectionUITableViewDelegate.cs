using Foundation;
using LotteryBox.Commands.Game;
using LotteryBox.Enums;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.FeedPage.Row;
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
