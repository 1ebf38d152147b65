using LotteryBox.Commands.Game;
using LotteryBox.Enums;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.FeedPage.Row;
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
