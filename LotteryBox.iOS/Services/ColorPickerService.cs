/*
 * Presents the system color picker over the key window's root view controller, first setting the
 * view model's main- and bonus-ball callbacks to convert the UIColor passed as sender into a Forms
 * Color and update that ball's color.
 */
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Xamarin.Forms;
using LotteryBox.iOS.Services;
using LotteryBox.ViewModels;
using LotteryBox.IContracts;

[assembly: Xamarin.Forms.Dependency(typeof(ColorPickerService))]
namespace LotteryBox.iOS.Services
{
	public class ColorPickerService : IColorPickerService 
	{
		public void LaunchColorPicker(CustomizeGameColorViewModel vm, bool isUpdateMainBallColor)
		{
			vm.UpdateMainBallColorEvent = (sender, e) => vm.UpdateGameColor(true, ((UIColor)sender).ToColor());
			vm.UpdateBonusBallColorEvent = (sender, e) => vm.UpdateGameColor(false, ((UIColor)sender).ToColor());
			var picker = new UIColorPickerViewController { Delegate = new Delegates.ColorPickerDelegate(vm, isUpdateMainBallColor) };
			UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(picker, true, null);
		}

        public ColorPickerService()
		{ 
		}
	}
}
