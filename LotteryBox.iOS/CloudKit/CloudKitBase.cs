using System;
using CloudKit;

namespace LotteryBox.iOS.CloudKit
{
    /// <summary>
    /// The base of the CloudKit readers, giving them the public database and the draw-date filter.
    /// </summary>
    public abstract class CloudKitBase
    {
        public AppDelegate LotteryBoxApp
        {
            get { return (AppDelegate)UIKit.UIApplication.SharedApplication.Delegate; }
        }

        /// <summary>The public database that holds the games' draws</summary>
        protected CKDatabase CloudDatabase => global::CloudKit.CKContainer.DefaultContainer.PublicCloudDatabase;

        /// <summary>
        /// Both properties give the same public database. The private one is reached through
        /// AppDelegate.
        /// </summary>
        protected CKDatabase Database => CloudDatabase;

        /// <summary>The draws after drawDate, every draw when it is null</summary>
        protected Foundation.NSPredicate CreatePredicateQuery(DateTime? drawDate) => drawDate == null
            ? Foundation.NSPredicate.FromValue(true)
            : Foundation.NSPredicate.FromFormat("DrawDate > %@", (Foundation.NSDate)drawDate.Value);
    }
}
