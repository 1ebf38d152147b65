/*
 * Loads Cash4Life draw history, five balls and a CashBall, from the CloudKit public database into
 * CloudKitCash4LifePastResult objects. GetRecordsAsync queues the query setup on a fresh
 * NSOperationQueue, then awaits a TaskCompletionSource. The fetch callback fills the shared data
 * field, while OnBatchCompleted follows server cursors batch after batch until none is returned or
 * an error occurs, then completes the source. GetRecordAsync fetches a single record by id.
 */
using System;
using Foundation;
using LotteryBox.iOS.Extensions;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using LotteryBox.iOS.Helpers;
using CloudKit;
using System.Diagnostics;
using LotteryBox.IContracts;
using LotteryBox.Data.Models;

namespace LotteryBox.iOS.CloudKit
{
  public class Cash4LifeHistoryCloudKit : CloudKitBase, ICash4LifeHistoryCloudKit
  {
      /// <summary>
      /// The record type that the query targets. It and the field constants must match the CloudKit
      /// schema.
      /// </summary>
      const string RecordType = "Cash4LifeHistory";

      const string Ball1 = "Ball1";
      const string Ball2 = "Ball2";
      const string Ball3 = "Ball3";
      const string Ball4 = "Ball4";
      const string Ball5 = "Ball5";
      const string CashBall = "CashBall";
      const string DrawDate = "DrawDate";

      List<CloudKitCash4LifePastResult> _Data
      {
          set { data = value; }
      }

      List<CloudKitCash4LifePastResult> data;

      public Cash4LifeHistoryCloudKit(){
      }

      CKQueryCursor postCursor;

    /// <summary>
    /// The method awaits completion but returns the data field, so an errored fetch still yields
    /// the records gathered before the error.
    /// </summary>
    public async Task<List<CloudKitCash4LifePastResult>> GetRecordsAsync(DateTime? drawDate = null){
          var queryOperation = new CKQueryOperation (new CKQuery (RecordType, CreatePredicateQuery (drawDate)));

          var _OperationQueue = new NSOperationQueue ();

      var taskCompletionSource = new TaskCompletionSource<CashForLifeBagCompletionItem>();

          _OperationQueue.AddOperation (() => ExecuteQueryOperation (queryOperation, _OperationQueue, taskCompletionSource));

          await taskCompletionSource.Task;

          return data;
    }

      /// <summary>
      /// Any exception raised while fetching or mapping, such as a missing record or a non-date
      /// DrawDate, is logged and becomes null.
      /// </summary>
      public async Task<CloudKitCash4LifePastResult> GetRecordAsync(string id){

          try{
              var record = await Database.FetchRecordAsync (new CKRecordID (id));

              return new CloudKitCash4LifePastResult{
                  Id = record.Id(),
                  DrawDate = ((NSDate)record[DrawDate]).ToDateTime (),
                  Ball1 = record[Ball1].ToString (),
                  Ball2 = record[Ball2].ToString (),
                  Ball3 = record[Ball3].ToString (),
                  Ball4 = record[Ball4].ToString (),
                  Ball5 = record[Ball5].ToString (),
                  CashBall = record[CashBall].ToString ()
              };
          }
          catch(Exception ex){
              Debug.WriteLine (ex);
              return null;
          }
      }

      public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<CashForLifeBagCompletionItem> source){

          // The 200 limit is set on the first operation only. Cursor continuations run with the
          // default limit.
          queryOperation.ResultsLimit = 200;

          // A new list is created per query. Starting another query on the same instance replaces
          // the list in use.
          _Data = new List<CloudKitCash4LifePastResult> ();

          queryOperation.RecordFetched += (obj) => OnPostFetched (obj);

          queryOperation.Completed += (cursor, operationError) => OnBatchCompleted(cursor, operationError, operationQueue,source);

          Database.AddOperation(queryOperation);

      }

      /// <summary>
      /// Runs for every fetched record. Ball and CashBall values are converted to strings with
      /// ToString.
      /// </summary>
      void OnPostFetched(CKRecord item) {
          data.Add (new CloudKitCash4LifePastResult {
              Id = item.Id (),
              DrawDate = ((NSDate)item[DrawDate]).ToDateTime (),
              Ball1 = item[Ball1].ToString (),
              Ball2 = item[Ball2].ToString (),
              Ball3 = item[Ball3].ToString (),
              Ball4 = item[Ball4].ToString (),
              Ball5 = item[Ball5].ToString (),
              CashBall = item[CashBall].ToString ()
          });
      }

      void OnBatchCompleted (CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<CashForLifeBagCompletionItem> source)
      {

          if (operationError != null) {
              Console.WriteLine ($"{this.GetType ().Name} Unable to load data from iCloud: {operationError.LocalizedDescription}");

              // Completing the source with null prevents the awaiting GetRecordsAsync from hanging
              // on an iCloud error.
              source.SetResult (null);
              return;
          }

          // A non-null cursor means the result set continues. For example, 260 matches give a
          // first batch of 200 plus a cursor, and the chained operation resumes from that point
          // with the same handlers and source.
          if (cursor != null) {
              var cursorOperation = new CKQueryOperation (cursor);

              cursorOperation.RecordFetched += (obj) => OnPostFetched (obj);

              cursorOperation.Completed += (nextCursor, nextOperationError) => OnBatchCompleted (nextCursor, nextOperationError, operationQueue, source);

              Database.AddOperation (cursorOperation);

          } else {

              var item = new CashForLifeBagCompletionItem {
                  Data = data
              };

              source.SetResult(item);
          }
      }

  }
}
