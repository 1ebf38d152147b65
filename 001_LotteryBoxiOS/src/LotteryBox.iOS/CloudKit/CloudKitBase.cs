using System;
using CloudKit;

namespace LotteryBox.iOS.CloudKit
{
    public abstract class CloudKitBase
    {
        public AppDelegate DB
        {
            get { return (AppDelegate)UIKit.UIApplication.SharedApplication.Delegate; }
        }
    }
}
