using UIKit;
using Xamarin.Forms.Platform.iOS;
using LotteryBox.iOS.Renderers;
using LotteryBox.Views.BasePages.LotteryPoolCombinations;
using LotteryBox.ViewModels;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.iOS.Renderers
{
    public class SystemIconNavigationRenderer : NavigationRenderer
    {
        public override void PushViewController(UIViewController viewController, bool animated)
        {
            base.PushViewController(viewController, animated);
        }
    }
}
