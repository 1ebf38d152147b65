/*
 * Serves every Xamarin.Forms NavigationPage on iOS; the push override passes the controller and
 * animation flag straight to the base navigation controller, keeping stock push behaviour.
 */
using UIKit;
using Xamarin.Forms.Platform.iOS;
using LotteryBox.iOS.Renderers;
using LotteryBox.ViewModels;
using LotteryBox.Models;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.NavigationPage), typeof(LotteryBox.iOS.Renderers.SystemIconNavigationRenderer))]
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
