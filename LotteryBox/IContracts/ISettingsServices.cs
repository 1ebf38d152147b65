using System;
using LotteryBox.ViewModels;

namespace LotteryBox.IContracts
{
    /// <summary>The platform's color picker for a game's balls</summary>
    public interface IColorPickerService
    {
        /// <summary>
        /// isUpdateMainBallColor picks which color of vm the picked color goes to: true means the
        /// main ball color.
        /// </summary>
        void LaunchColorPicker(CustomizeGameColorViewModel vm, bool isUpdateMainBallColor);
    }

    /// <summary>The platform's mail composer</summary>
    public interface ISendMailService
    {
        /// <summary>
        /// Only recipients and subject are required; completed receives the composer's bool result.
        /// </summary>
        void ComposeMail(string[] recipients, string subject, string messagebody = null, Action<bool> completed = null);
    }

    /// <summary>The app's version, as the platform reports it</summary>
    public interface IAppVersion
    {
    }

    /// <summary>The device's details, as the platform reports them</summary>
    public interface IDeviceDetailService
    {
    }
}
