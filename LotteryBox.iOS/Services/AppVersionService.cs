/*
 * Registers this class with the Xamarin.Forms dependency service as the iOS IAppVersion
 * implementation.
 */
using Foundation;
using LotteryBox.Data;
using LotteryBox.IContracts;
using LotteryBox.iOS.Services;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(AppVersionService))]
namespace LotteryBox.iOS.Services
{
    public class AppVersionService : IAppVersion
    {
    }
}
