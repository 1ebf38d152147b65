/*
 * Loads Powerball draw history from CloudKit as results, each with five balls, a Powerball number
 * and a draw date. GetPowerballHistory builds a query sorted by draw date, submits it through
 * ExecuteQueryOperation and waits on a task source. OnPostFetched parses each record into the
 * shared fetchedResults list. OnBatchCompleted requests further pages from cursors until none is
 * returned, then completes the task. The caller receives _Data, which refers to that same list.
 */
using System;
using System.Collections.Generic;
using LotteryBox.Data.Models;
using CloudKit;
using LotteryBox.iOS.CloudKit;
using System.Threading.Tasks;
using Foundation;
using LotteryBox.iOS.Helpers;
using LotteryBox.IContracts;

namespace LotteryBox.iOS.CloudKit
{
    public class PowerballHistoryCloudKit: CloudKitBase, IPowerballHistoryCloudKit
    {
        const string RecordType = "PowerballHistory";

        const string Ball1 = "Ball1";

        const string Ball2 = "Ball2";

        const string Ball3 = "Ball3";

        const string Ball4 = "Ball4";

        const string Ball5 = "Ball5";

        const string Powerball = "Powerball";

        const string DrawDate = "DrawDate";

        const string DrawDateStamp = "DrawDateStamp";

        /// <summary>
        /// Points at the fetchedResults list itself after any batch, so the returned list is the
        /// one the handlers filled.
        /// </summary>
        List<CloudKitPowerballPastResult> _Data { set; get; }

        public async Task<List<CloudKitPowerballPastResult>> GetPowerballHistory(DateTime? drawDate)
        {
            // A new list on each call keeps rows from an earlier fetch from reappearing. Calls
            // that overlap on one instance share this field.
            fetchedResults = new List<CloudKitPowerballPastResult>();

            var query = new CKQuery(recordType: RecordType, predicate: CreatePredicateQuery(drawDate));

            // Sorts ascending by DrawDate, so the oldest draw comes first.
            query.SortDescriptors = new[] { new NSSortDescriptor(key: DrawDate, true) };

            var queryOperation = new CKQueryOperation(query);

            var taskCompletionSource = new TaskCompletionSource<PowerballBagCompletionItem>();

            // Only the first batch is limited to 2000 records, because the cursor operations made
            // in OnBatchCompleted set no limit.
            queryOperation.ResultsLimit = 2000;

            queryOperation.DesiredKeys = new[] { "Ball1", "Ball2", "Ball3", "Ball4", "Ball5", "Powerball", "DrawDate" };

            var _OperationQueue = new NSOperationQueue();

            queryOperation.RecordFetched = OnPostFetched;

            queryOperation.Completed = (cursor, operationError) => OnBatchCompleted(cursor, operationError, _OperationQueue, taskCompletionSource);

            ExecuteQueryOperation(queryOperation, _OperationQueue, taskCompletionSource);

            // Resumes when the final batch calls SetResult. The Success flag is not checked, so a
            // failed fetch returns the rows collected so far.
            await taskCompletionSource.Task;
            return this._Data;
        }


        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<PowerballBagCompletionItem> source)
        {
            // Takes effect only if the operation has no Completed handler. This handler completes
            // after a single operation and does not follow a cursor.
            queryOperation.Completed ??= new Action<CKQueryCursor, NSError>((cursor, operationError) =>
            {
                _Data = fetchedResults;
                source.SetResult(new PowerballBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
                NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            });
            base.CloudDatabase.AddOperation(queryOperation);
        }

        List<CloudKitPowerballPastResult> fetchedResults = new List<CloudKitPowerballPastResult>();

        CKQueryCursor postCursor;


        /// <summary>
        /// Called for each record in every batch. The Powerball value is parsed like the five
        /// balls, so text that is not an integer makes Int32.Parse throw.
        /// </summary>
        void OnPostFetched(CKRecord item)
        {
            if (item != null)
            {
                string Ball1 = item[PowerballHistoryCloudKit.Ball1].ToString();

                string Ball2 = item[PowerballHistoryCloudKit.Ball2].ToString();

                string Ball3 = item[PowerballHistoryCloudKit.Ball3].ToString();

                string Ball4 = item[PowerballHistoryCloudKit.Ball4].ToString();

                string Ball5 = item[PowerballHistoryCloudKit.Ball5].ToString();

                string Powerball = item[PowerballHistoryCloudKit.Powerball].ToString();

                var Dates = item[PowerballHistoryCloudKit.DrawDate];

                DateTime DrawDate = DateTime.Parse(Dates.ToString());

                var result = new CloudKitPowerballPastResult
                {
                    Ball1 = Int32.Parse(Ball1),
                    Ball2 = Int32.Parse(Ball2),
                    Ball3 = Int32.Parse(Ball3),
                    Ball4 = Int32.Parse(Ball4),
                    Ball5 = Int32.Parse(Ball5),
                    Powerball = Int32.Parse(Powerball),
                    DrawDate = DrawDate,
                };
                fetchedResults.Add(result);
            }
        }



        /// <summary>
        /// A non-null cursor means more records match, so another operation with the same handlers
        /// is queued and this method runs again. Only the call without a cursor sets the task
        /// result, which can be set once.
        /// </summary>
        void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<PowerballBagCompletionItem> source)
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
                source.SetResult(new PowerballBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
            }
            // Scheduled after every batch rather than only the last.
            NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            if (operationError != null)
                Console.WriteLine("Operation failed: {0}", operationError);
        }
    }
}
