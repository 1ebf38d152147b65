using CloudKit;

namespace LotteryBox.iOS.CloudKit
{
    public partial class GameCloudKit
    {
        /// <summary>The public database that holds the games</summary>
        CKDatabase Database => CKContainer.DefaultContainer.PublicCloudDatabase;
    }
}
