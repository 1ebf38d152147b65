using CoreGraphics;
using UIKit;

namespace LotteryBox.iOS.Providers
{
    public class CollectionViewLayoutProvider2
    {
        public CollectionViewLayoutProvider2()
        {

        }
    }
}
