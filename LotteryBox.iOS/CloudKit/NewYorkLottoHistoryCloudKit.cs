/*
 * Loads New York Lotto draw history from CloudKit; each result holds six balls, a bonus ball and a
 * draw date. GetNewYorkLottoHistory builds a query sorted by draw date, submits it through
 * ExecuteQueryOperation, then awaits a task source. OnPostFetched parses each record into the
 * shared fetchedResults list. OnBatchCompleted chains a cursor operation while more records
 * remain, completes the task source on the last batch, and after each successful batch calls
 * PopulateTable to point _Data at the list. No exception handling wraps the call, so a failure
 * while starting the query reaches the caller.
 */
using System;
using System.Collections.Generic;
using LotteryBox.Data.Models;
using CloudKit;
using LotteryBox.iOS.CloudKit;
using System.Threading.Tasks;
using Foundation;
using LotteryBox.IContracts;
using LotteryBox.iOS.Helpers;

namespace LotteryBox.iOS.CloudKit
{
    public class NewYorkLottoHistoryCloudKit : CloudKitBase, INewYorkLottoHistoryCloudKit
    {
        const string RecordType = "NewYorkLottoHistory";

        const string Ball1 = "Ball1";

        const string Ball2 = "Ball2";

        const string Ball3 = "Ball3";

        const string Ball4 = "Ball4";

        const string Ball5 = "Ball5";

        const string Ball6 = "Ball6";

        const string BonusBall = "BonusBall";

        const string DrawDate = "DrawDate";

        /// <summary>
        /// Refers to the same list object as fetchedResults once a handler assigns it; the public
        /// method returns it.
        /// </summary>
        List<CloudKitNewYorkLottoPastResult> _Data { set; get; }

        public async Task<List<CloudKitNewYorkLottoPastResult>> GetNewYorkLottoHistory(DateTime? drawDate)
        {
            // Replaced on every call so earlier rows are not returned again. A list handed out by
            // a previous call keeps its rows.
            fetchedResults = new List<CloudKitNewYorkLottoPastResult>();

            var query = new CKQuery(recordType: RecordType, predicate: CreatePredicateQuery(drawDate));

            query.SortDescriptors = new[] { new NSSortDescriptor(key: DrawDate, true) };

            var queryOperation = new CKQueryOperation(query);

            var taskCompletionSource = new TaskCompletionSource<NewYorkLottoBagCompletionItem>();

            // Limits the first batch to 2000 records. The cursor operations created later leave
            // the limit unset.
            queryOperation.ResultsLimit = 2000;

            queryOperation.DesiredKeys = new[] { "Ball1", "Ball2", "Ball3", "Ball4", "Ball5", "BonusBall", "DrawDate", "Ball6" };

            var _OperationQueue = new NSOperationQueue();

            queryOperation.RecordFetched = OnPostFetched;

            queryOperation.Completed = (cursor, operationError) => OnBatchCompleted(cursor, operationError, _OperationQueue, taskCompletionSource);

            ExecuteQueryOperation(queryOperation, _OperationQueue, taskCompletionSource);

            // Waits for the final batch's SetResult. Success and Error are not read, so the rows
            // fetched before a failure are returned.
            await taskCompletionSource.Task;
            return this._Data;
        }

        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<NewYorkLottoBagCompletionItem> source)
        {
            // Used only for an operation with no Completed handler. It completes after a single
            // operation without following a cursor.
            queryOperation.Completed ??= new Action<CKQueryCursor, NSError>((cursor, operationError) =>
            {
                _Data = fetchedResults;
                source.SetResult(new NewYorkLottoBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
                NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            });
            base.CloudDatabase.AddOperation(queryOperation);
        }

        List<CloudKitNewYorkLottoPastResult> fetchedResults = new List<CloudKitNewYorkLottoPastResult>();

        CKQueryCursor postCursor;


        /// <summary>
        /// Parses each returned record. Text that is not an integer makes Int32.Parse throw, so one
        /// malformed ball value keeps that record from being added.
        /// </summary>
        void OnPostFetched(CKRecord item)
        {
            if (item != null)
            {
                string Ball1 = item[NewYorkLottoHistoryCloudKit.Ball1].ToString();

                string Ball2 = item[NewYorkLottoHistoryCloudKit.Ball2].ToString();

                string Ball3 = item[NewYorkLottoHistoryCloudKit.Ball3].ToString();

                string Ball4 = item[NewYorkLottoHistoryCloudKit.Ball4].ToString();

                string Ball5 = item[NewYorkLottoHistoryCloudKit.Ball5].ToString();

                string Ball6 = item[NewYorkLottoHistoryCloudKit.Ball6].ToString();

                string BonusBall = item[NewYorkLottoHistoryCloudKit.BonusBall].ToString();

                var Dates = item[NewYorkLottoHistoryCloudKit.DrawDate];

                 DateTime DrawDate = DateTime.Parse(Dates.ToString());

                var result = new CloudKitNewYorkLottoPastResult
                {
                    Ball1 = Int32.Parse(Ball1),
                    Ball2 = Int32.Parse(Ball2),
                    Ball3 = Int32.Parse(Ball3),
                    Ball4 = Int32.Parse(Ball4),
                    Ball5 = Int32.Parse(Ball5),
                    Ball6 = Int32.Parse(Ball6),
                    BonusBall = Int32.Parse(BonusBall),
                    DrawDate = DrawDate,
                };
                fetchedResults.Add(result);
            }
        }



        /// <summary>
        /// Called once per batch. A cursor starts another operation with the same handlers, and
        /// only the call without a cursor completes the task source, which accepts a single result.
        /// </summary>
        void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<NewYorkLottoBagCompletionItem> source)
        {
            if (cursor != null)
            {
                postCursor = cursor;
                var cursorOperation = new CKQueryOperation(cursor);
                cursorOperation.RecordFetched = OnPostFetched;
                cursorOperation.Completed = (subcursor, suboperationError) => OnBatchCompleted(subcursor, suboperationError, operationQueue, source);
                base.CloudDatabase.AddOperation(cursorOperation);
            }
            else
            {
                _Data = fetchedResults;
                source.SetResult(new NewYorkLottoBagCompletionItem
                {
                    Error = operationError,
                    Success = operationError == null
                });
            }
            // Queued after every batch, not only the last, so a three-batch fetch schedules the
            // dispose three times.
            NSOperationQueue.MainQueue.AddOperation(() => operationQueue.Dispose());
            // A failed batch is only logged. Otherwise PopulateTable re-points _Data, which keeps
            // it current while later batches are pending.
            if (operationError != null)
                Console.WriteLine("Operation failed: {0}", operationError);
            else
                PopulateTable();
        }

        void PopulateTable()
        {
            _Data = fetchedResults;
        }
    }
}
