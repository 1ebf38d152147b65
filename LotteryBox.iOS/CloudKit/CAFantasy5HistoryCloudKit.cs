/*
 * Reads Fantasy 5 draw history from the CloudKit public database and maps each record into a
 * CloudKitCAFantasy5PastResult with five ball values. GetRecordsAsync starts the query on its own
 * NSOperationQueue and awaits a TaskCompletionSource. The RecordFetched handler appends to the
 * shared data field, and OnBatchCompleted keeps issuing cursor operations until the server reports
 * no more results or an error. GetRecordAsync separately fetches one record by id.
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
  public class CAFantasy5HistoryCloudKit : CloudKitBase, ICAFantasy5HistoryCloudKit
  {
      /// <summary>
      /// The record type name sent in the query. The field constants that follow must be spelled as
      /// in the CloudKit schema.
      /// </summary>
      const string RecordType = "CAFantasy5History";

      const string Ball1 = "Ball1";
      const string Ball2 = "Ball2";
      const string Ball3 = "Ball3";
      const string Ball4 = "Ball4";
      const string Ball5 = "Ball5";
      const string DrawDate = "DrawDate";

      List<CloudKitCAFantasy5PastResult> _Data
      {
          set { data = value; }
      }

      List<CloudKitCAFantasy5PastResult> data;

      public CAFantasy5HistoryCloudKit(){
      }

      CKQueryCursor postCursor;

    /// <summary>
    /// The awaited completion item is ignored. The list handed back is the data field that the
    /// fetch callbacks filled, and it may be partial if a batch failed.
    /// </summary>
    public async Task<List<CloudKitCAFantasy5PastResult>> GetRecordsAsync(DateTime? drawDate = null){
          var queryOperation = new CKQueryOperation (new CKQuery (RecordType, CreatePredicateQuery (drawDate)));

          var _OperationQueue = new NSOperationQueue ();

      var taskCompletionSource = new TaskCompletionSource<CAFantasy5BagCompletionItem>();

          _OperationQueue.AddOperation (() => ExecuteQueryOperation (queryOperation, _OperationQueue, taskCompletionSource));

          await taskCompletionSource.Task;

          return data;
    }

      /// <summary>
      /// Failures such as an unknown id, a lost connection or a wrong field type are logged and
      /// reported as a null result.
      /// </summary>
      public async Task<CloudKitCAFantasy5PastResult> GetRecordAsync(string id){

          try{
              var record = await Database.FetchRecordAsync (new CKRecordID (id));

              return new CloudKitCAFantasy5PastResult{
                  Id = record.Id(),
                  DrawDate = ((NSDate)record[DrawDate]).ToDateTime (),
                  Ball1 = record[Ball1].ToString (),
                  Ball2 = record[Ball2].ToString (),
                  Ball3 = record[Ball3].ToString (),
                  Ball4 = record[Ball4].ToString (),
                  Ball5 = record[Ball5].ToString ()
              };
          }
          catch(Exception ex){
              Debug.WriteLine (ex);
              return null;
          }
      }

      public void ExecuteQueryOperation(CKQueryOperation queryOperation, NSOperationQueue operationQueue, TaskCompletionSource<CAFantasy5BagCompletionItem> source){

          // Only the first operation gets this 200-record cap. Continuation operations keep their
          // own default.
          queryOperation.ResultsLimit = 200;

          // A fresh list is created for each query. A concurrent query on the same instance would
          // swap it out mid-fetch.
          _Data = new List<CloudKitCAFantasy5PastResult> ();

          queryOperation.RecordFetched += (obj) => OnPostFetched (obj);

          queryOperation.Completed += (cursor, operationError) => OnBatchCompleted(cursor, operationError, operationQueue,source);

          Database.AddOperation(queryOperation);

      }

      /// <summary>
      /// Called once for each record in every batch. Ball values are kept as strings through
      /// ToString, whatever their stored type.
      /// </summary>
      void OnPostFetched(CKRecord item) {
          data.Add (new CloudKitCAFantasy5PastResult {
              Id = item.Id (),
              DrawDate = ((NSDate)item[DrawDate]).ToDateTime (),
              Ball1 = item[Ball1].ToString (),
              Ball2 = item[Ball2].ToString (),
              Ball3 = item[Ball3].ToString (),
              Ball4 = item[Ball4].ToString (),
              Ball5 = item[Ball5].ToString ()
          });
      }

      void OnBatchCompleted (CKQueryCursor cursor, NSError operationError, NSOperationQueue operationQueue, TaskCompletionSource<CAFantasy5BagCompletionItem> source)
      {

          if (operationError != null) {
              Console.WriteLine ($"{this.GetType ().Name} Unable to load data from iCloud: {operationError.LocalizedDescription}");

              // The error path still completes the source, with null, so the await in
              // GetRecordsAsync always finishes.
              source.SetResult (null);
              return;
          }

          // Each non-null cursor starts another operation wired to the same handlers and source.
          // With 450 matches, for example, fetching continues through as many cursors as the
          // server hands out, and the task completes only after the final batch.
          if (cursor != null) {
              var cursorOperation = new CKQueryOperation (cursor);

              cursorOperation.RecordFetched += (obj) => OnPostFetched (obj);

              cursorOperation.Completed += (nextCursor, nextOperationError) => OnBatchCompleted (nextCursor, nextOperationError, operationQueue, source);

              Database.AddOperation (cursorOperation);

          } else {

              var item = new CAFantasy5BagCompletionItem {
                  Data = data
              };

              source.SetResult(item);
          }
      }

  }
}
