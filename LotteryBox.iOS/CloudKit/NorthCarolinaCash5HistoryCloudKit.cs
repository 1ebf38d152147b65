/*
 * Loads North Carolina Cash 5 draw history from CloudKit as results, each with five balls and a
 * draw date. GetNorthCarolinaCash5History builds a query sorted by draw date, submits it via
 * ExecuteQueryOperation and awaits a task source. OnPostFetched adds one parsed result per record
 * to the shared fetchedResults list. OnBatchCompleted keeps requesting pages through cursors until
 * none remains, then points _Data at the list and completes the task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudKit;
using Foundation;
using LotteryBox.Data.Models;
using LotteryBox.iOS.CloudKit;
using LotteryBox.iOS.Helpers;
using LotteryBox.IContracts;

namespace LotteryBox.iOS.CloudKit
{
    public class NorthCarolinaCash5HistoryCloudKit : CloudKitBase, INorthCarolinaCash5HistoryCloudKit
    {
        private const string RecordType = "NorthCarolinaCash5History";

        private const string Ball1 = "Ball1";

        private const string Ball2 = "Ball2";

        private const string Ball3 = "Ball3";

        private const string Ball4 = "Ball4";

        private const string Ball5 = "Ball5";

        private const string DrawDate = "DrawDate";

        /// <summary>
        /// Assigned from fetchedResults, so it is the same list object, and returned by the public
        /// method.
        /// </summary>
        List<CloudKitNorthCarolinaCash5PastResult> _Data { set; get; }

        public async Task<List<CloudKitNorthCarolinaCash5PastResult>> GetNorthCarolinaCash5History(
            DateTime? drawDate)
        {
            // Reset on each call. Overlapping calls on one instance share this field, so the
            // second call replaces the list the first call's handlers are filling.
            fetchedResults = new List<CloudKitNorthCarolinaCash5PastResult>();

            var query = new CKQuery(recordType: RecordType, predicate: CreatePredicateQuery(drawDate));

            query.SortDescriptors = new[] {new NSSortDescriptor(key: DrawDate, true)};

            var queryOperation = new CKQueryOperation(query);

            var taskCompletionSource = new TaskCompletionSource<NorthCarolinaCash5BagCompletionItem>();

            // Applies to the first batch only, because cursor operations from OnBatchCompleted are
            // created without a limit.
            queryOperation.ResultsLimit = 2000;

            queryOperation.DesiredKeys = new[] {"Ball1", "Ball2", "Ball3", "Ball4", "Ball5", "DrawDate"};

            var _OperationQueue = new NSOperationQueue();

            queryOperation.RecordFetched = OnPostFetched;

            queryOperation.Completed = (cursor, operationError) =>
                OnBatchCompleted(cursor, operationError, _OperationQueue, taskCompletionSource);

            ExecuteQueryOperation(queryOperation, _OperationQueue, taskCompletionSource);

            // Returns after the last batch completes, whether or not it reported an error, since
            // the completion item is not examined.
            await taskCompletionSource.Task;
            return _Data;
        }

        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue,
            TaskCompletionSource<NorthCarolinaCash5BagCompletionItem> source)
        {
            // Not used here, because the public method sets Completed beforehand. A caller passing
            // an operation without one gets a handler that finishes after that operation alone.
            queryOperation.Completed ??= new Action<CKQueryCursor, NSError>((cursor, operationError) =>
            {
                _Data = fetchedResults;
                source.SetResult(new NorthCarolinaCash5BagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
                NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            });
            CloudDatabase.AddOperation(queryOperation);
        }

        private List<CloudKitNorthCarolinaCash5PastResult> fetchedResults = new List<CloudKitNorthCarolinaCash5PastResult>();

        CKQueryCursor postCursor;


        /// <summary>
        /// All raw values are read first and parsed in the initializer, the date before the balls.
        /// A value that Int32.Parse or DateTime.Parse rejects throws, and the record is not added.
        /// </summary>
        private void OnPostFetched(CKRecord item)
        {
            if (item != null)
            {
                var drawdate = item[DrawDate];

                var ball1 = item[Ball1];

                var ball2 = item[Ball2];

                var ball3 = item[Ball3];

                var ball4 = item[Ball4];

                var ball5 = item[Ball5];

                

                

                var result = new CloudKitNorthCarolinaCash5PastResult
                {
                    DrawDate = DateTime.Parse(drawdate.ToString()),
                    Ball1 = int.Parse(ball1.ToString()),
                    Ball2 = int.Parse(ball2.ToString()),
                    Ball3 = int.Parse(ball3.ToString()),
                    Ball4 = int.Parse(ball4.ToString()),
                    Ball5 = int.Parse(ball5.ToString()),
                };

            fetchedResults.Add(result);
            }

        }


        /// <summary>
        /// Each finished batch lands here. With a cursor it schedules the next page using the same
        /// handlers; without one it completes the task source, which may be completed only once.
        /// </summary>
        private void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue,
            TaskCompletionSource<NorthCarolinaCash5BagCompletionItem> source)
        {
            if (cursor != null)
            {
                postCursor = cursor;
                var cursorOperation = new CKQueryOperation(cursor);
                cursorOperation.RecordFetched = OnPostFetched;
                cursorOperation.Completed = (subcursor, suboperationError) =>
                    OnBatchCompleted(subcursor, suboperationError, operationQueue, source);
                CloudDatabase.AddOperation(cursorOperation);
                // Keeps _Data on the current list while more pages are pending.
                _Data = fetchedResults;
            }
            else
            {
                _Data = fetchedResults;
                source.SetResult(new NorthCarolinaCash5BagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
            }

            // Runs after every batch, intermediate ones included, not only after the final page.
            NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            if (operationError != null)
                Console.WriteLine("Operation failed: {0}", operationError);
        }
    }
}
