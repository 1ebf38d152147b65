using DataModels;
using OSLog;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Xamarin.Forms;
using LotteryBox.iOS.Services;
using LotteryBox.ViewModels;
using LotteryBox.IContracts;
using Factories;
using FormsToolkit;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.Dependency(typeof(ColorPickerService))]
namespace LotteryBox.iOS.Services
{
	public class ColorPickerService : IColorPickerService 
	{
		public void LaunchColorPicker(CustomizeGameColorViewModel vm, bool isUpdateMainBallColor)
		{
		}

        public ColorPickerService()
		{ 
		}
	}
}
