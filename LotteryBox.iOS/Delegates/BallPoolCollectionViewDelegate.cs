/*
 * Collection view delegate for the ball pool page that keeps the view model it was built with but
 * overrides no callbacks, so UIKit's defaults apply.
 */
using LotteryBox.ViewModels;
using UIKit;

namespace LotteryBox.iOS.Delegates
{
    public class BallPoolCollectionViewDelegate : UICollectionViewDelegate
    {

        #region Private Vars

        DiffableGameBallPoolPageViewModel _ViewModel;

        #endregion

        #region Constructors

        public BallPoolCollectionViewDelegate(DiffableGameBallPoolPageViewModel vm)
        {
            
            // Stores the argument as given, null included.
            this._ViewModel = vm;
        }

        #endregion
    }
}
