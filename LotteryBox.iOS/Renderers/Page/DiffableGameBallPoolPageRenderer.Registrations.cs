using Foundation;
using LotteryBox.iOS.Cell_Configurations;
using UIKit;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(LotteryBox.Pages.DiffableGameBallPoolPage), typeof(LotteryBox.iOS.Renderers.Page.DiffableGameBallPoolPageRenderer))]
namespace LotteryBox.iOS.Renderers.Page
{
    public partial class DiffableGameBallPoolPageRenderer
    {
        /// <summary>The header of the pool's section of balls</summary>
        UICollectionViewSupplementaryRegistration CreateHeaderRegistration() =>
            UICollectionViewSupplementaryRegistration.GetRegistration(typeof(UICollectionReusableView), new NSString("UICollectionElementKindSectionHeader"), (view, kind, indexPath) => { });

        /// <summary>A ball of the pool, set up by its state; the balls' controller is made with it</summary>
        UICollectionViewCellRegistration CreateCellRegistration()
        {
            // A fresh controller replaces any earlier one, so handlers attached to an old instance
            // no longer fire for this page.
            _BallCollectionController = new BallCollectionController();
            return UICollectionViewCellRegistration.GetRegistration(typeof(NumberBallsCell), ConfigureGameBall);
        }
    }
}
