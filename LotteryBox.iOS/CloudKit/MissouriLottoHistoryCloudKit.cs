/*
 * Reads past draw records of type MissouriLottoHistory from a CloudKit database into
 * CloudKitMissourriLottoPastResult objects. GetAll creates a descending query, which may be
 * restricted to one day, and ExecuteQueryOperation starts it. OnPostFetched appends each mapped
 * record to the shared _results list, and OnBatchCompleted keeps chaining operations while a
 * cursor is returned. The task GetAll awaits is completed only after the final batch. GetById maps
 * a single fetched record with the same field rules.
 */
using CloudKit;
using Foundation;
using LotteryBox.iOS.Extensions;
using LotteryBox.Data.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LotteryBox.Models;
using LotteryBox.iOS.Helpers;
using LotteryBox.IContracts;

namespace LotteryBox.iOS.CloudKit
{
    public class MissouriLottoHistoryCloudKit : CloudKitBase, IMissouriLottoHistoryCloudKit
    {
        const string RecordType = "MissouriLottoHistory";
        const string Ball1 = "Ball1";
        const string Ball2 = "Ball2";
        const string Ball3 = "Ball3";
        const string Ball4 = "Ball4";
        const string Ball5 = "Ball5";
        const string Ball6 = "Ball6";
        const string DrawDate = "DrawDate";
        List<CloudKitMissourriLottoPastResult> _Data { set {; } }
        CKQueryCursor postCursor;

        public MissouriLottoHistoryCloudKit()
        {
        }

        /// <summary>
        /// Starts a paged query whose collected records are handed to source once the last batch
        /// finishes.
        /// </summary>
        public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<MissouriLottoBagCompletionItem> source)
        {
            postCursor = null;
            // Clearing the list first keeps results from an earlier query out of this one.
            _results = null;
            // Requests just the six ball fields and DrawDate that OnPostFetched maps.
            queryOperation.DesiredKeys = new string[] { Ball1, Ball2, Ball3, Ball4, Ball5, Ball6, DrawDate
            };
            queryOperation.RecordFetched += (item) => OnPostFetched(item);
            queryOperation.Completed += (cursor, operationError) => OnBatchCompleted(cursor, operationError, operationQueue, source);
            Database.AddOperation(queryOperation);
        }

        /// <summary>
        /// Maps one record and adds it to the list shared across batches; fields absent from the
        /// record keep their defaults.
        /// </summary>
        void OnPostFetched(CKRecord item)
        {
            // The list exists only once a record arrives, so a query with no matches leaves it
            // null.
            if (_results == null) _results = new List<CloudKitMissourriLottoPastResult>();
            var temp = new CloudKitMissourriLottoPastResult();
            temp.id = item.RecordID.RecordName;
            if (item[Ball1] != null)temp.B1 = ((NSNumber)item[Ball1]).Int32Value;
            if (item[Ball2] != null)temp.B2 = ((NSNumber)item[Ball2]).Int32Value;
            if (item[Ball3] != null)temp.B3 = ((NSNumber)item[Ball3]).Int32Value;
            if (item[Ball4] != null)temp.B4 = ((NSNumber)item[Ball4]).Int32Value;
            if (item[Ball5] != null)temp.B5 = ((NSNumber)item[Ball5]).Int32Value;
            if (item[Ball6] != null)temp.B6 = ((NSNumber)item[Ball6]).Int32Value;
            // The date is converted with ToDateTime, formatted as a string and parsed back.
            if (item[DrawDate] != null)temp.DrawDate = DateTime.Parse(((NSDate)item[DrawDate]).ToDateTime().ToString());

            _results.Add(temp);
        }

        /// <summary>
        /// Chains another operation from the cursor while one is returned. The source is completed
        /// once, on the batch that has no cursor.
        /// </summary>
        void OnBatchCompleted(CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<MissouriLottoBagCompletionItem> source)
        {
            if (cursor != null)
            {
                var operation = new CKQueryOperation(cursor);
                operation.RecordFetched += (item) => OnPostFetched(item);
                operation.Completed += (nextCursor, nextOperationError) => OnBatchCompleted(nextCursor, nextOperationError, operationQueue, source);
                // Later batches are queued on the NSOperationQueue passed in, not through
                // Database.
                operationQueue.AddOperation(operation);
                return;
            }

            source.SetResult(new MissouriLottoBagCompletionItem() { Data = _results, Error = operationError });
        }

        List<CloudKitMissourriLottoPastResult> _results;

        public async Task<List<CloudKitMissourriLottoPastResult>> GetAll(DateTime? drawDate = null)
        {
            // The true predicate matches every record.
            NSPredicate predicate = NSPredicate.FromValue(true);
            if (drawDate.HasValue)
            {
                var gte = drawDate.Value.Date;
                // Selects one calendar day as a half-open range: a drawDate at 19:45 covers 00:00
                // that day up to, but not including, 00:00 the next day.
                var lt = drawDate.Value.Date.AddDays(1);
                predicate = NSPredicate.FromFormat(@"DrawDate >= %@ AND DrawDate < %@", (NSDate)gte, (NSDate)lt);
            }
            var query = new CKQuery(RecordType, predicate);
            // Ascending is false, so records come newest first.
            query.SortDescriptors = new NSSortDescriptor[] { new NSSortDescriptor(DrawDate, false) };
            var queryOperation = new CKQueryOperation(query);
            var operationQueue = new NSOperationQueue();
            var taskCompletionSource = new TaskCompletionSource<MissouriLottoBagCompletionItem>();

            ExecuteQueryOperation(queryOperation, operationQueue, taskCompletionSource);

            var completionItem = await taskCompletionSource.Task;
            // An error gives null, and so does an empty result, because Data stays null.
            if (completionItem != null && completionItem.Error != null) return null;
            return completionItem.Data;
        }

        /// <summary>
        /// Fetches a single record by name; a missing record yields a default object with no id.
        /// </summary>
        public async Task<CloudKitMissourriLottoPastResult> GetById(string id)
        {
            var itemID = new CKRecordID(id);
            var item = await Database.FetchRecordAsync(itemID);
            var CurrentGameResult = new CloudKitMissourriLottoPastResult();
            if (item != null)
            {
                CurrentGameResult.id = item.RecordID.RecordName;
                if (item[Ball1] != null)CurrentGameResult.B1 = ((NSNumber)item[Ball1]).Int32Value;
                if (item[Ball2] != null)CurrentGameResult.B2 = ((NSNumber)item[Ball2]).Int32Value;
                if (item[Ball3] != null)CurrentGameResult.B3 = ((NSNumber)item[Ball3]).Int32Value;
                if (item[Ball4] != null)CurrentGameResult.B4 = ((NSNumber)item[Ball4]).Int32Value;
                if (item[Ball5] != null)CurrentGameResult.B5 = ((NSNumber)item[Ball5]).Int32Value;
                if (item[Ball6] != null)CurrentGameResult.B6 = ((NSNumber)item[Ball6]).Int32Value;
                if (item[DrawDate] != null)CurrentGameResult.DrawDate = DateTime.Parse(((NSDate)item[DrawDate]).ToDateTime().ToString());
            }
            return CurrentGameResult;
        }
    }
}
