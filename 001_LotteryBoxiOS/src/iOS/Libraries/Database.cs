using System;
using System.Threading.Tasks;
using CloudKit;
using Foundation;

namespace LotteryBox.Libraries
{
    /// <summary>
    /// The app's CloudKit database of game results: the default container's public database
    /// </summary>
    public static class Database
    {
        static CKDatabase Public => CKContainer.DefaultContainer.PublicCloudDatabase;

        public static void Execute(CKDatabaseOperation operation) => Public.Execute(operation);

        public static void FetchRecord(CKRecordID recordId, Action<CKRecord, NSError> completionHandler) => Public.FetchRecord(recordId, completionHandler);

        public static Task<CKRecord> FetchRecordAsync(CKRecordID recordId) => Public.FetchRecordAsync(recordId);
    }
}
