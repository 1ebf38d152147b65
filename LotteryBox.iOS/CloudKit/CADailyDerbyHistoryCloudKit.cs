/*
 * Loads daily derby draw history from the CloudKit public database into
 * CloudKitCADailyDerbyPastResult objects. GetRecordsAsync queues ExecuteQueryOperation on a new
 * operation queue and then waits on a TaskCompletionSource. Meanwhile the query's callbacks add
 * each record to the shared data field, batch by batch. OnBatchCompleted chains a follow-up
 * operation for every cursor the server returns, and it completes the source when no cursor
 * remains or an error arrives. GetRecordAsync fetches one record by id and does not touch the
 * shared list.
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
  public class CADailyDerbyHistoryCloudKit : CloudKitBase, ICADailyDerbyHistoryCloudKit
  {
      /// <summary>
      /// The CloudKit record type to query. It and the field-name constants below must match the
      /// server schema exactly.
      /// </summary>
      const string RecordType = "CADailyDerbyHistory";

      const string Horse1 = "Horse1";
      const string Horse2 = "Horse2";
      const string Horse3 = "Horse3";
      const string RaceTime = "RaceTime";
      const string DrawDate = "DrawDate";

      List<CloudKitCADailyDerbyPastResult> _Data
      {
          set { data = value; }
      }

      List<CloudKitCADailyDerbyPastResult> data;

      public CADailyDerbyHistoryCloudKit(){
      }

      CKQueryCursor postCursor;

    /// <summary>
    /// A null drawDate requests every draw; otherwise only draws strictly after it are requested.
    /// The method returns the data field, not the completion item, so after an error the caller
    /// gets whatever records arrived before it.
    /// </summary>
    public async Task<List<CloudKitCADailyDerbyPastResult>> GetRecordsAsync(DateTime? drawDate = null){
          var queryOperation = new CKQueryOperation (new CKQuery (RecordType, CreatePredicateQuery (drawDate)));

          var _OperationQueue = new NSOperationQueue ();

      var taskCompletionSource = new TaskCompletionSource<CADailyDerbyBagCompletionItem>();

          _OperationQueue.AddOperation (() => ExecuteQueryOperation (queryOperation, _OperationQueue, taskCompletionSource));

          await taskCompletionSource.Task;

          return data;
    }

      /// <summary>
      /// Any exception, such as a missing record, a network failure or a DrawDate that is not an
      /// NSDate, is logged and turned into null.
      /// </summary>
      public async Task<CloudKitCADailyDerbyPastResult> GetRecordAsync(string id){

          try{
              var record = await Database.FetchRecordAsync (new CKRecordID (id));

              return new CloudKitCADailyDerbyPastResult{
                  Id = record.Id(),
                  DrawDate = ((NSDate)record[DrawDate]).ToDateTime (),
                  Horse1 = record[Horse1].ToString (),
                  Horse2 = record[Horse2].ToString (),
                  Horse3 = record[Horse3].ToString (),
                  RaceTime = record[RaceTime].ToString ()
              };
          }
          catch(Exception ex){
              Debug.WriteLine (ex);
              return null;
          }
      }

      public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<CADailyDerbyBagCompletionItem> source){

          // This limit applies to the first batch only. The cursor operations chained later do not
          // set ResultsLimit.
          queryOperation.ResultsLimit = 200;

          // The list is replaced at the start of every query, so a second query on this instance
          // drops the list the first was filling.
          _Data = new List<CloudKitCADailyDerbyPastResult> ();

          queryOperation.RecordFetched += (obj) => OnPostFetched (obj);

          queryOperation.Completed += (cursor, operationError) => OnBatchCompleted(cursor, operationError, operationQueue,source);

          Database.AddOperation(queryOperation);

      }

      void OnPostFetched(CKRecord item) {
          data.Add (new CloudKitCADailyDerbyPastResult {
              Id = item.Id (),
              DrawDate = ((NSDate)item[DrawDate]).ToDateTime (),
              Horse1 = item[Horse1].ToString (),
              Horse2 = item[Horse2].ToString (),
              Horse3 = item[Horse3].ToString (),
              RaceTime = item[RaceTime].ToString ()
          });
      }

      void OnBatchCompleted (CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<CADailyDerbyBagCompletionItem> source)
      {

          if (operationError != null) {
              Console.WriteLine ($"{this.GetType ().Name} Unable to load data from iCloud: {operationError.LocalizedDescription}");

              // Completing with null releases the awaiting caller instead of leaving it blocked.
              source.SetResult (null);
              return;
          }

          // A cursor means more matches remain. For example, with 250 matching draws the first
          // operation yields 200 records and a cursor, the follow-up continues from that cursor,
          // and only a batch that ends with a null cursor reaches the else branch.
          if (cursor != null) {
              var cursorOperation = new CKQueryOperation (cursor);

              cursorOperation.RecordFetched += (obj) => OnPostFetched (obj);

              cursorOperation.Completed += (nextCursor, nextOperationError) => OnBatchCompleted (nextCursor, nextOperationError, operationQueue, source);

              Database.AddOperation (cursorOperation);

          } else {

              var item = new CADailyDerbyBagCompletionItem {
                  Data = data
              };

              source.SetResult(item);
          }
      }

  }
}
