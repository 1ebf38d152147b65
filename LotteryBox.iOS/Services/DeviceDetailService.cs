/*
 * Registers this class with the Xamarin.Forms dependency service as the iOS IDeviceDetailService
 * implementation.
 */
using UIKit;
using LotteryBox.Data;
using LotteryBox.IContracts;
using LotteryBox.iOS.Services;

[assembly: Xamarin.Forms.Dependency(typeof(DeviceDetailService))]
namespace LotteryBox.iOS.Services
{
    public class DeviceDetailService : IDeviceDetailService
    {
    }
}
