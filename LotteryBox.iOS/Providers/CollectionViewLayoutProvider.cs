using CoreGraphics;
using UIKit;

namespace LotteryBox.iOS.Providers
{
    /// <summary>
    /// Holds no state; each Create call gives a new layout, so two collection views never share
    /// one.
    /// </summary>
    public class CollectionViewLayoutProvider
    {
        public CollectionViewLayoutProvider()
        {

        }

        /// <summary>The layout of a game's balls: its numbers and power balls flow in the same rows</summary>
        public UICollectionViewLayout Create(bool hasPowerBalls) => new UICollectionViewFlowLayout();
    }
}
