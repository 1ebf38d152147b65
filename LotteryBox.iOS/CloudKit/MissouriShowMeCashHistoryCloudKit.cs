/*
 * Loads Missouri Show Me Cash draw history from CloudKit as a list of results, each holding five
 * ball numbers and a draw date. GetMissouriShowMeCashHistory builds a query sorted by draw date
 * and passes it to ExecuteQueryOperation, which submits it to the cloud database. OnPostFetched
 * parses each returned record into the shared fetchedResults list. OnBatchCompleted follows
 * cursors from batch to batch and completes the awaited task source only after the last one. The
 * caller then gets _Data, which the handlers point at that same list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudKit;
using Foundation;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Helpers;
using LotteryBox.iOS.CloudKit;
using LotteryBox.IContracts;

namespace LotteryBox.iOS.CloudKit
{
    public class MissouriShowMeCashHistoryCloudKit: CloudKitBase, IMissouriShowMeCashHistoryCloudKit
    {
        private const string RecordType = "MissouriShowMeCashHistory";

        private const string Ball1 = "Ball1";

        private const string Ball2 = "Ball2";

        private const string Ball3 = "Ball3";

        private const string Ball4 = "Ball4";

        private const string Ball5 = "Ball5";

        private const string DrawDate = "DrawDate";

        /// <summary>
        /// Holds a reference to the fetchedResults list, not a copy, and is what the public method
        /// returns.
        /// </summary>
        List<CloudKitMissouriShowMeCashPastResult> _Data { set; get; }

        public async Task<List<CloudKitMissouriShowMeCashPastResult>> GetMissouriShowMeCashHistory(DateTime? drawDate)
        {

            try
            {
                // A new list for each call keeps rows from earlier fetches out. Because the field
                // is shared, a call that starts before the previous one ends replaces the list the
                // earlier handlers are still filling.
                fetchedResults = new List<CloudKitMissouriShowMeCashPastResult>();

                var query = new CKQuery(recordType: RecordType, predicate: CreatePredicateQuery(drawDate));

                query.SortDescriptors = new[] { new NSSortDescriptor(key: DrawDate, true) };

                var queryOperation = new CKQueryOperation(query);

                var taskCompletionSource = new TaskCompletionSource<MissouriShowMeCashBagCompletionItem>();

                // Caps only this first batch at 2000 records, because the cursor operations built
                // in OnBatchCompleted do not set a limit.
                queryOperation.ResultsLimit = 2000;

                queryOperation.DesiredKeys = new[] { "Ball1", "Ball2", "Ball3", "Ball4", "Ball5", "DrawDate" };

                var _OperationQueue = new NSOperationQueue();

                queryOperation.RecordFetched = OnPostFetched;

                queryOperation.Completed = (cursor, operationError) => OnBatchCompleted(cursor, operationError, _OperationQueue, taskCompletionSource);

                try
                {
                    ExecuteQueryOperation(queryOperation, _OperationQueue, taskCompletionSource);
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
                // Resumes once the last batch sets the result. The completion item is not checked,
                // so a failed fetch returns the rows gathered so far.
                await taskCompletionSource.Task;
                return this._Data;
            }
            catch (Exception Ex)
            {
                // Exceptions are absorbed here, including the one rethrown from submitting the
                // operation, and the current _Data is returned; it is null until some handler has
                // assigned it.
                return _Data;
            }
        }

        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<MissouriShowMeCashBagCompletionItem> source)
        {
            // Applies only when the operation arrives without a Completed handler, and the public
            // method always sets one first. This fallback ends after one operation and ignores any
            // cursor.
            queryOperation.Completed ??= new Action<CKQueryCursor, NSError>((cursor, operationError) =>
            {
                _Data = fetchedResults;
                source.SetResult(new MissouriShowMeCashBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
                NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            });
            base.CloudDatabase.AddOperation(queryOperation);
        }

        private List<CloudKitMissouriShowMeCashPastResult> fetchedResults = new List<CloudKitMissouriShowMeCashPastResult>();

        CKQueryCursor postCursor;


        /// <summary>
        /// Runs for each record in every batch. A ball value 7 becomes the text "7" and then the
        /// int 7, and Int32.Parse throws on text that is not an integer.
        /// </summary>
        private void OnPostFetched(CKRecord item)
        {
            if (item != null)
            {
                

                string Ball1 = item[MissouriShowMeCashHistoryCloudKit.Ball1].ToString();

                string Ball2 = item[MissouriShowMeCashHistoryCloudKit.Ball2].ToString();

                string Ball3 = item[MissouriShowMeCashHistoryCloudKit.Ball3].ToString();

                string Ball4 = item[MissouriShowMeCashHistoryCloudKit.Ball4].ToString();

                string Ball5 = item[MissouriShowMeCashHistoryCloudKit.Ball5].ToString();

                var Dates = item[MissouriShowMeCashHistoryCloudKit.DrawDate];

                DateTime DrawDate = DateTime.Parse(Dates.ToString());

                var result = new CloudKitMissouriShowMeCashPastResult
                {
                    Ball1 = Int32.Parse(Ball1),
                    Ball2 = Int32.Parse(Ball2),
                    Ball3 = Int32.Parse(Ball3),
                    Ball4 = Int32.Parse(Ball4),
                    Ball5 = Int32.Parse(Ball5),
                    DrawDate = DrawDate,
                };
                fetchedResults.Add(result);

            }
        }



        /// <summary>
        /// A non-null cursor means more matching records remain, so a new operation is built from
        /// it with the same handlers, and this method runs again when that operation finishes. Only
        /// the call with no cursor completes the task source, which can be completed once.
        /// </summary>
        private void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<MissouriShowMeCashBagCompletionItem> source)
        {
            if (cursor != null)
            {
                postCursor = cursor;
                var cursorOperation = new CKQueryOperation(cursor);
                cursorOperation.RecordFetched = OnPostFetched;
                cursorOperation.Completed = (subcursor, suboperationError) => OnBatchCompleted(subcursor, suboperationError, operationQueue, source);
                base.CloudDatabase.AddOperation(cursorOperation);

                _Data = fetchedResults;

            }
            else
            {
                _Data = fetchedResults;
                source.SetResult(new MissouriShowMeCashBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
            }
        }
    }
}
