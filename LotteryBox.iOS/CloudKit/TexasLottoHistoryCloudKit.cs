/*
 * Runs a CloudKit query on TexasLottoHistory records and follows its cursors until no batch
 * remains. It then completes a caller-supplied task source with a completion item. Each follow-up
 * batch starts from OnBatchCompleted, which calls back into ExecuteQueryOperation with the same
 * queue and task source. The task therefore completes only after the last batch, or with null on
 * the first error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudKit;
using Foundation;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Helpers;

namespace LotteryBox.iOS.CloudKit
{
    public class TexasLottoHistoryCloudKit : CloudKitBase, IContracts.ITexasLottoHistoryCloudKit
    {
        const string RecordType = "TexasLottoHistory";
        const string Ball1 = "Ball1";
        const string Ball2 = "Ball2";
        const string Ball3 = "Ball3";
        const string Ball4 = "Ball4";
        const string Ball5 = "Ball5";
        const string Ball6 = "Ball6";
        const string DrawDate = "DrawDate";

        private List<CloudKitTexasLottoPastResult> _Data
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the cursor of the most recent batch; it is null by the time the completion item is
        /// built.
        /// </summary>
        CKQueryCursor postCursor = null;

        public TexasLottoHistoryCloudKit()
        {
            
        }

        #region CloudKit

        /// <summary>
        /// Wires both handlers before adding the operation to the public database, so no callback
        /// can be missed.
        /// </summary>
        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<TexasLottoBagCompletionItem> source)
        {
            queryOperation.RecordFetched += (item) => OnPostFetched(item);
            queryOperation.Completed += (cursor, operationError) => OnBatchCompleted(cursor, operationError, operationQueue, source);
            CKContainer.DefaultContainer.PublicCloudDatabase.AddOperation(queryOperation);
        }



        private void OnPostFetched(CKRecord item)
        {
        }

        /// <summary>
        /// An error produces a null result rather than an exception. TrySetResult also ignores any
        /// second completion of the same source.
        /// </summary>
        void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<TexasLottoBagCompletionItem> source)
        {
            TexasLottoBagCompletionItem completionItem = null;
            if (operationError == null)
            {
                postCursor = cursor;
                if (cursor != null)
                {
                    // Continues the query from the server cursor and returns, leaving the source
                    // pending for the next batch.
                    var queryOp = new CKQueryOperation(cursor);
                    ExecuteQueryOperation(queryOp, operationQueue, source);
                    return;
                }
                completionItem = new TexasLottoBagCompletionItem(postCursor, _Data);
            }
            source.TrySetResult(completionItem);

        }
        #endregion
    }
}
