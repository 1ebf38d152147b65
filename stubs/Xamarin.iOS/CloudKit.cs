// Stand-in for Xamarin.iOS's CloudKit namespace: a small working replacement of Apple's CloudKit server.
// Records live in the folder that the setting LOTTERYBOX_CLOUDKIT_DIR names, one file per record type,
// `<RecordType>.json`, holding a JSON array of objects. An object's "recordName" is the record's id (a new
// Guid when it is missing); every other key is a field: a string is an NSString, except an ISO-8601
// date-time with a zone marker ("2024-01-02T00:00:00Z", "...+01:00"), which is an NSDate; a number or a
// boolean is an NSNumber; null and arrays are skipped. Saved records are written back to their file (added,
// or replacing the record of the same recordName; dates are written as "yyyy-MM-ddTHH:mm:ssZ"). Saved
// subscriptions go to `Subscriptions.json`. Without the setting, the database lives in memory and starts
// empty. The public and the private database share the folder. Files are read at each operation, so a file
// that a test writes is seen at once. Operations run at once on the calling thread: AddOperation (or
// an NSOperationQueue) calls RecordFetched for each record of the batch, then Completed with
// the cursor of the next batch (null after the last one) and a null error; a save calls Completed with the saved
// records. A batch holds ResultsLimit records, 100 when ResultsLimit is 0. The operation's DesiredKeys
// limit the fields.
// FetchRecord looks the id up in every record type and gives null (and an NSError) when it is unknown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Foundation;

namespace CloudKit
{
    public class CKContainer : NSObject
    {
        readonly string folder;

        CKContainer(string folder) { this.folder = folder; }

        public static CKContainer DefaultContainer =>
            new CKContainer(Environment.GetEnvironmentVariable("LOTTERYBOX_CLOUDKIT_DIR") is { Length: > 0 } dir ? dir : null);

        public CKDatabase PublicCloudDatabase => new CKDatabase(folder);
        public CKDatabase PrivateCloudDatabase => new CKDatabase(folder);
    }

    public class CKRecordID : NSObject
    {
        public CKRecordID(string recordName) { RecordName = recordName; }

        public string RecordName { get; }

        public override string ToString() => RecordName;
    }

    public class CKRecord : NSObject
    {
        internal readonly Dictionary<string, NSObject> Fields = new Dictionary<string, NSObject>();

        public CKRecord(string recordType, CKRecordID recordId) { RecordType = recordType; RecordID = recordId; }

        public string RecordType { get; }
        public CKRecordID RecordID { get; }

        public NSObject this[string key]
        {
            get => Fields.TryGetValue(key, out var value) ? value : null;
            set { if (value == null) Fields.Remove(key); else Fields[key] = value; }
        }
    }

    public class CKQuery : NSObject
    {
        /// <summary>
        /// A null predicate is accepted and matches every record, whereas CloudKit requires one
        /// (TRUEPREDICATE to match all records).
        /// </summary>
        public CKQuery(string recordType, NSPredicate predicate) { RecordType = recordType; Predicate = predicate; }

        public string RecordType { get; }
        public NSPredicate Predicate { get; }
        public NSSortDescriptor[] SortDescriptors { get; set; }
    }

    public class CKQueryCursor : NSObject
    {
        internal CKQueryCursor(CKQuery query, int offset, CKDatabase database) { Query = query; Offset = offset; Database = database; }

        internal CKQuery Query { get; }
        internal int Offset { get; }
        internal CKDatabase Database { get; }
    }

    public abstract class CKDatabaseOperation : NSOperation
    {
        internal CKDatabase Database { get; set; }

        internal override void Run() => Run(Database ?? CKContainer.DefaultContainer.PrivateCloudDatabase);
        internal abstract void Run(CKDatabase database);
    }

    public class CKQueryOperation : CKDatabaseOperation
    {
        const int DefaultBatch = 100;

        public CKQueryOperation(CKQuery query) { Query = query; }
        public CKQueryOperation(CKQueryCursor cursor) { Cursor = cursor; Query = cursor.Query; Database = cursor.Database; }

        public CKQuery Query { get; set; }
        public CKQueryCursor Cursor { get; set; }
        public nuint ResultsLimit { get; set; }
        public string[] DesiredKeys { get; set; }

        public Action<CKRecord> RecordFetched { get; set; }
        public Action<CKQueryCursor, NSError> Completed { get; set; }

        internal override void Run(CKDatabase database)
        {
            var matches = database.Query(Query);
            int start = Cursor?.Offset ?? 0;
            int limit = ResultsLimit == 0 ? DefaultBatch : (int)Math.Min(ResultsLimit, int.MaxValue);
            var keys = DesiredKeys;
            foreach (var record in matches.Skip(start).Take(limit))
            {
                var fetched = record;
                if (keys != null)
                {
                    fetched = new CKRecord(record.RecordType, record.RecordID);
                    foreach (var key in keys) fetched[key] = record[key];
                }
                RecordFetched?.Invoke(fetched);
            }
            var next = start + limit < matches.Count ? new CKQueryCursor(Query, start + limit, database) : null;
            Completed?.Invoke(next, null);
        }
    }

    public class CKModifyRecordsOperation : CKDatabaseOperation
    {
        public CKRecord[] RecordsToSave { get; set; }
        public Action<CKRecord[], CKRecordID[], NSError> Completed { get; set; }

        /// <summary>
        /// Each record overwrites any stored one of the same name, without the server change-tag
        /// check that CloudKit's default save policy makes; there is no RecordIDsToDelete, so the
        /// deleted ids passed to Completed are always empty.
        /// </summary>
        internal override void Run(CKDatabase database)
        {
            foreach (var record in RecordsToSave ?? new CKRecord[0]) database.Save(record);
            Completed?.Invoke(RecordsToSave, new CKRecordID[0], null);
        }
    }

    public class CKNotificationInfo : NSObject
    {
        public bool ShouldSendContentAvailable { get; set; }
    }

    [Flags]
    public enum CKQuerySubscriptionOptions : ulong
    {
        FiresOnRecordCreation = 1,
    }

    public class CKSubscription : NSObject
    {
        public string SubscriptionID { get; internal set; } = Guid.NewGuid().ToString();
        public string RecordType { get; internal set; }
        public CKNotificationInfo NotificationInfo { get; set; }
    }

    public class CKQuerySubscription : CKSubscription
    {
        public CKQuerySubscription(string recordType, NSPredicate predicate, CKQuerySubscriptionOptions querySubscriptionOptions)
        {
            RecordType = recordType;
            Predicate = predicate;
            Options = querySubscriptionOptions;
        }

        internal NSPredicate Predicate { get; }
        internal CKQuerySubscriptionOptions Options { get; }
    }

    public class CKDatabase : NSObject
    {
        const string SubscriptionsFile = "Subscriptions.json";
        static readonly Dictionary<string, string> memory = new Dictionary<string, string>(); // files when no folder is set
        static readonly object gate = new object();
        static readonly Regex IsoDate = new Regex(@"^\d{4}-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d+)?)?(Z|[+-]\d\d:?\d\d)$");

        readonly string folder;

        internal CKDatabase(string folder) { this.folder = folder; }

        public void AddOperation(CKDatabaseOperation operation)
        {
            operation.Database = this;
            operation.Run(this);
        }

        public void FetchRecord(CKRecordID recordId, Action<CKRecord, NSError> completionHandler)
        {
            var record = Find(recordId.RecordName);
            completionHandler(record, record == null ? new NSError("CKErrorDomain", 11, $"Record {recordId.RecordName} not found") : null);
        }

        /// <summary>
        /// An unknown id gives a null record, where the Xamarin.iOS async wrapper faults with an
        /// NSErrorException.
        /// </summary>
        public Task<CKRecord> FetchRecordAsync(CKRecordID recordId) => Task.FromResult(Find(recordId.RecordName));

        public Task<CKSubscription[]> FetchAllSubscriptionsAsync() => Task.FromResult(LoadSubscriptions().ToArray());

        public Task<CKSubscription> FetchSubscriptionAsync(string subscriptionId) =>
            Task.FromResult(LoadSubscriptions().FirstOrDefault(s => s.SubscriptionID == subscriptionId));

        /// <summary>
        /// A saved subscription is only stored: saving a matching record sends no push
        /// notification, as CloudKit would for FiresOnRecordCreation.
        /// </summary>
        public Task<CKSubscription> SaveSubscriptionAsync(CKSubscription subscription)
        {
            lock (gate)
            {
                var all = LoadSubscriptions().Where(s => s.SubscriptionID != subscription.SubscriptionID).Append(subscription);
                WriteSubscriptions(all);
            }
            return Task.FromResult(subscription);
        }

        public Task<string> DeleteSubscriptionAsync(string subscriptionId)
        {
            lock (gate) WriteSubscriptions(LoadSubscriptions().Where(s => s.SubscriptionID != subscriptionId));
            return Task.FromResult(subscriptionId);
        }

        internal List<CKRecord> Query(CKQuery query)
        {
            IEnumerable<CKRecord> records = Load(query.RecordType)
                .Where(r => query.Predicate == null || query.Predicate.Evaluate(key => r[key]));
            IOrderedEnumerable<CKRecord> sorted = null;
            foreach (var sort in query.SortDescriptors ?? new NSSortDescriptor[0])
            {
                var comparer = Comparer<CKRecord>.Create((x, y) => CompareField(x[sort.Key], y[sort.Key]) * (sort.Ascending ? 1 : -1));
                sorted = sorted == null ? records.OrderBy(r => r, comparer) : sorted.ThenBy(r => r, comparer);
            }
            return (sorted ?? records).ToList();
        }

        static int CompareField(NSObject x, NSObject y)
        {
            object a = NSPredicate.Plain(x), b = NSPredicate.Plain(y);
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            return Math.Sign(NSPredicate.Compare(a, b) ?? 0);
        }

        CKRecord Find(string recordName)
        {
            IEnumerable<string> names;
            lock (gate)
                names = folder == null ? memory.Keys.ToList()
                    : Directory.Exists(folder) ? Directory.GetFiles(folder, "*.json").Select(Path.GetFileName).ToList() : new List<string>();
            return names.Where(n => n != SubscriptionsFile)
                .SelectMany(n => Load(Path.GetFileNameWithoutExtension(n)))
                .FirstOrDefault(r => r.RecordID.RecordName == recordName);
        }

        internal void Save(CKRecord record)
        {
            lock (gate)
            {
                var records = Load(record.RecordType);
                int index = records.FindIndex(r => r.RecordID.RecordName == record.RecordID.RecordName);
                if (index >= 0) records[index] = record; else records.Add(record);
                var array = new JsonArray();
                foreach (var r in records)
                {
                    var item = new JsonObject { ["recordName"] = r.RecordID.RecordName };
                    foreach (var field in r.Fields) item[field.Key] = ToJson(field.Value);
                    array.Add(item);
                }
                Write(record.RecordType + ".json", array);
            }
        }

        List<CKRecord> Load(string recordType)
        {
            var records = new List<CKRecord>();
            foreach (var item in Read(recordType + ".json").OfType<JsonObject>())
            {
                var name = item["recordName"]?.GetValue<string>() ?? Guid.NewGuid().ToString();
                var record = new CKRecord(recordType, new CKRecordID(name));
                foreach (var field in item)
                    if (field.Key != "recordName") record[field.Key] = FromJson(field.Value);
                records.Add(record);
            }
            return records;
        }

        static NSObject FromJson(JsonNode node)
        {
            if (node is not JsonValue value) return null;
            switch (value.GetValueKind())
            {
                case JsonValueKind.String:
                    var text = value.GetValue<string>();
                    return IsoDate.IsMatch(text) ? new NSDate(DateTimeOffset.Parse(text, CultureInfo.InvariantCulture).UtcDateTime) : new NSString(text);
                case JsonValueKind.Number: return new NSNumber(value.GetValue<double>());
                case JsonValueKind.True: return new NSNumber(true);
                case JsonValueKind.False: return new NSNumber(false);
                default: return null;
            }
        }

        static JsonNode ToJson(NSObject value) => value switch
        {
            NSNumber n when n.IsBool => JsonValue.Create(n.Value != 0),
            NSNumber n when n.Value == Math.Floor(n.Value) && Math.Abs(n.Value) < 1e15 => JsonValue.Create((long)n.Value),
            NSNumber n => JsonValue.Create(n.Value),
            NSDate d => JsonValue.Create(d.Utc.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFZ", CultureInfo.InvariantCulture)),
            _ => JsonValue.Create(value.ToString()),
        };

        List<CKSubscription> LoadSubscriptions() => Read(SubscriptionsFile).OfType<JsonObject>().Select(item =>
            (CKSubscription)new CKQuerySubscription(
                item["recordType"]?.GetValue<string>(),
                NSPredicate.FromFormat(item["predicate"]?.GetValue<string>() ?? "TRUEPREDICATE"),
                (CKQuerySubscriptionOptions)(item["options"]?.GetValue<ulong>() ?? 0))
            {
                SubscriptionID = item["subscriptionID"]?.GetValue<string>(),
                NotificationInfo = new CKNotificationInfo { ShouldSendContentAvailable = item["shouldSendContentAvailable"]?.GetValue<bool>() ?? false },
            }).ToList();

        void WriteSubscriptions(IEnumerable<CKSubscription> subscriptions)
        {
            var array = new JsonArray();
            foreach (var s in subscriptions)
                array.Add(new JsonObject
                {
                    ["subscriptionID"] = s.SubscriptionID,
                    ["recordType"] = s.RecordType,
                    ["predicate"] = (s as CKQuerySubscription)?.Predicate?.PredicateFormat ?? "TRUEPREDICATE",
                    ["options"] = (ulong)((s as CKQuerySubscription)?.Options ?? 0),
                    ["shouldSendContentAvailable"] = s.NotificationInfo?.ShouldSendContentAvailable ?? false,
                });
            Write(SubscriptionsFile, array);
        }

        JsonArray Read(string file)
        {
            string text;
            lock (gate)
            {
                var path = folder == null ? null : Path.Combine(folder, file);
                text = folder == null ? memory.GetValueOrDefault(file) : File.Exists(path) ? File.ReadAllText(path) : null;
            }
            return text == null ? new JsonArray() : JsonNode.Parse(text).AsArray();
        }

        void Write(string file, JsonArray content)
        {
            var text = content.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            if (folder == null) { memory[file] = text; return; }
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), text);
        }
    }
}
