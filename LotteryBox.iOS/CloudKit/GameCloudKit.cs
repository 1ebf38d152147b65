/*
 * Saves single game results as CloudKit records of type Game and reads the newest draw for each
 * game type. Add fetches the record by its id, and then Update fetches it again through a
 * callback. Update creates a new record with that id when none is returned, fills it through
 * SetRecord and saves it with a modify operation whose completion resolves a bool task.
 * GetGameTypePreviousDraws runs one descending query per requested game type, one after another,
 * and turns the newest record of each type into a GameResultItem.
 */
using CloudKit;
using Foundation;
using LotteryBox.iOS.Extensions;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using UIKit;

namespace LotteryBox.iOS.CloudKit
{
    public partial class GameCloudKit : LotteryBox.IContracts.IGameCloudKit
    {
        const string RecordType = "Game";
        const string Ball1 = "Ball1";
        const string Ball2 = "Ball2";
        const string Ball3 = "Ball3";
        const string Ball4 = "Ball4";
        const string Ball5 = "Ball5";
        const string Ball6 = "Ball6";
        const string Ball7 = "Ball7";
        const string MegaBall1 = "MegaBall1";
        const string MegaBall2 = "MegaBall2";
        const string BonusBall = "BonusBall";
        const string DrawDate = "DrawDate";
        const string GameType = "GameType";
        const string GameName = "GameName";
        const string GameWildCard = "GameWildcard";
        const string Jackpot = "Jackpot";
        const string Message = "Message";
        const string LastUpdatedDate = "LastUpdatedDate";

        /// <summary>
        /// Gives access to the running application's AppDelegate by casting the shared application
        /// delegate.
        /// </summary>
        public AppDelegate LotteryBoxApp => (AppDelegate)(UIApplication.SharedApplication.Delegate);

        /// <summary>
        /// Completes with true when the save operation reports no error and false otherwise;
        /// TrySetResult ignores any second completion.
        /// </summary>
        Task<bool> Update(GameResultItem game)
        {
            var itemID = new CKRecordID(game.id);
            var saved = new TaskCompletionSource<bool>();
            Database.FetchRecord(itemID, (r, e) =>
            {
                // When the fetch returns no record, a new record is built under the same id, so
                // the save can create a record or overwrite one.
                if (r == null) r = new CKRecord(RecordType, itemID);

                SetRecord(game, r);

                var itemsToSave = new List<CKRecord> { r };
                var modifyOperation = new CKModifyRecordsOperation();
                modifyOperation.RecordsToSave = itemsToSave.ToArray();
                modifyOperation.Completed = (records, recordIds, error) => saved.TrySetResult(error == null);

                Database.AddOperation(modifyOperation);
            });
            return saved.Task;
        }

        private static void SetRecord(GameResultItem game, CKRecord _Record)
        {
            _Record[Ball1] = new NSNumber(game.B1);
            _Record[Ball2] = new NSNumber(game.B2);
            _Record[Ball3] = new NSNumber(game.B3);
            _Record[Ball4] = new NSNumber(game.B4);
            _Record[Ball5] = new NSNumber(game.B5);
            // Optional balls are written only when set, so on a fetched record any earlier value
            // for a null field stays in place.
            if (game.B6 != null) _Record[Ball6] = new NSNumber((int)game.B6);
            if (game.B7 != null) _Record[Ball7] = new NSNumber((int)game.B7);
            if (game.MB1 != null) _Record[MegaBall1] = new NSNumber((int)game.MB1);
            if (game.MB2 != null) _Record[MegaBall2] = new NSNumber((int)game.MB2);
            if (game.BB != null) _Record[BonusBall] = new NSNumber((int)game.BB);
            // Formatting to MM/dd/yyyy and parsing back drops the time of day, so every stored
            // DrawDate is midnight of its day.
            _Record[DrawDate] = (NSDate)DateTime.Parse(game.DrawDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            _Record[GameType] = new NSNumber(game.GameType);
            _Record[GameName] = (NSString)((GameNames)game.GameType).ToString();
            // GameWildcard holds the text after the last underscore in the enum name, for example
            // A_B gives B; a name without an underscore is stored whole.
            var nameParts = ((GameNames)game.GameType).ToString().Split('_');
            _Record[GameWildCard] = (NSString)nameParts[nameParts.Length - 1];
            _Record[Jackpot] = new NSNumber(Convert.ToInt32(game.Jackpot));
            if (game.Message != null) _Record[Message] = (NSString)game.Message;
            // The round trip through a seconds-and-AM/PM format keeps whole seconds only and drops
            // fractions of a second.
            if (game.LastUpdated != null) _Record[LastUpdatedDate] = (NSDate)DateTime.Parse(((DateTime)game.LastUpdated).ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns at most one item per game type, in the order of gameTypes. Types with no records
        /// are left out, and a failed query for any type makes the whole call return null,
        /// discarding results already gathered.
        /// </summary>
        public async Task<List<GameResultItem>> GetGameTypePreviousDraws(int[] gameTypes, int count)
        {
            var results = new List<GameResultItem>();
            foreach (var gameType in gameTypes)
            {
                // Each game type gets its own query, and each one is awaited before the next
                // starts.
                var predicate = NSPredicate.FromFormat("GameType == %@", new NSNumber(gameType));

                var query = new CKQuery(RecordType, predicate);
                query.SortDescriptors = new NSSortDescriptor[] { new NSSortDescriptor(DrawDate, false) };
                var op = new CKQueryOperation(query);
                op.DesiredKeys = new string[]
                {
                Ball1,Ball2,Ball3,Ball4,Ball5,Ball6,Ball7,MegaBall1,MegaBall2,BonusBall,DrawDate,GameType,Jackpot,Message,LastUpdatedDate
                };
                // count caps how many records the query returns, but only the first, newest record
                // is used below.
                op.ResultsLimit = (nuint)count;
                var tcs = new TaskCompletionSource<CKRecord[]>();
                var records = new List<CKRecord>();
                op.RecordFetched += (record) => records.Add(record);
                // A failed query produces null, and the method then stops and returns null.
                op.Completed += (cursor, error) => tcs.SetResult(error == null ? records.ToArray() : null);
                Database.AddOperation(op);
                var fetchedRecords = await tcs.Task;
                if (fetchedRecords == null) return null;

                var item = fetchedRecords.FirstOrDefault();
                if (item == null) continue;

                var game = new GameResultItem(item["GameType"], item[Jackpot]);
                game.id = item.RecordID.RecordName;
                // Ball1 to Ball5 are read without a null check, so records must contain them; the
                // optional balls and dates are checked.
                game.B1 = ((NSNumber)item[Ball1]).Int32Value;
                game.B2 = ((NSNumber)item[Ball2]).Int32Value;
                game.B3 = ((NSNumber)item[Ball3]).Int32Value;
                game.B4 = ((NSNumber)item[Ball4]).Int32Value;
                game.B5 = ((NSNumber)item[Ball5]).Int32Value;
                if (item[Ball6] != null) game.B6 = ((NSNumber)item[Ball6]).Int32Value;
                if (item[Ball7] != null) game.B7 = ((NSNumber)item[Ball7]).Int32Value;
                if (item[MegaBall1] != null) game.MB1 = ((NSNumber)item[MegaBall1]).Int32Value;
                if (item[MegaBall2] != null) game.MB2 = ((NSNumber)item[MegaBall2]).Int32Value;
                if (item[BonusBall] != null) game.BB = ((NSNumber)item[BonusBall]).Int32Value;
                if (item[DrawDate] != null) game.DrawDate = DateTime.Parse(((NSDate)item[DrawDate]).ToDateTime().ToString());
                if (item[LastUpdatedDate] != null) game.LastUpdated = DateTime.Parse(((NSDate)item[LastUpdatedDate]).ToDateTime().ToString());
                results.Add(game);
            }
            return results;
        }

        /// <summary>
        /// Fetches the record by id first and discards the result; the save happens only if that
        /// fetch does not throw. Any exception is swallowed and reported as false.
        /// </summary>
        public async Task<bool> Add(GameResultItem game)
        {
            try
            {
                var itemID = new CKRecordID(game.id);
                await Database.FetchRecordAsync(itemID);
                return await Update(game);
            }
            catch (Exception ex)
            {

            }
            return false;
        }
    }
}
