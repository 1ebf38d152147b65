/*
 * Hands out the one PlatformStore that App.Database holds, under several static names, and wraps
 * its SQLite connection for draw results. Past results are kept in three ways. Jackpot games only
 * add draws whose date is not stored yet. The California tables are dropped, recreated and filled
 * in one transaction per batch. The scanned games are read and written one draw at a time on the
 * synchronous connection, under its lock. Current results are CurrentResult rows keyed by game
 * number, and a California game's latest draw can be rebuilt from its stored draws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers.CanadaLottery;
using SQLite;

namespace LotteryBox.Data
{
    /// <summary>
    /// The store under the other names that the results code reaches it by (LotteryDatabase.DatabaseFunction, App.LotteryDatabase)
    /// </summary>
    public static class LotteryDatabase
    {
        /// <summary>
        /// Returns the instance App.Database already holds; nothing is opened or connected here.
        /// </summary>
        public static Task<PlatformStore> DatabaseFunction() => PlatformStore.GetDatabase();
    }

    /// <summary>
    /// Past results and current results of the games: the draws fetched from CloudKit, kept one row a draw
    /// </summary>
    public partial class PlatformStore
    {
        #region The store and its connection

        /// <summary>
        /// All four return an already completed task wrapping App.Database, so awaiting them never
        /// waits or connects. They give null when App.Database is not set yet.
        /// </summary>
        public static Task<PlatformStore> GetDatabase() => Task.FromResult(App.Database);
        public static Task<PlatformStore> ConnectAsync() => GetDatabase();
        public static Task<PlatformStore> GetInstance() => GetDatabase();
        public static Task<PlatformStore> GetInstanceAsync() => GetDatabase();

        /// <summary>Lets the code await the store itself (await App.Database)</summary>
        public TaskAwaiter<PlatformStore> GetAwaiter() => Task.FromResult(this).GetAwaiter();

        /// <summary>
        /// Thin pass-throughs to the async connection, so callers outside the store can query any
        /// mapped table.
        /// </summary>
        public AsyncTableQuery<T> Table<T>() where T : new() => database.Table<T>();
        public Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new() => database.QueryAsync<T>(query, args);
        public Task<int> InsertAllAsync(IEnumerable items) => database.InsertAllAsync(items);
        public Task<int> InsertAsync(object item) => database.InsertAsync(item);
        /// <summary>
        /// Maps to InsertOrReplaceAsync, so an item whose primary key is already stored overwrites
        /// that row instead of failing.
        /// </summary>
        public Task<int> ReplaceAsync(object item) => database.InsertOrReplaceAsync(item);
        public Task<int> UpdateAsync(object item) => database.UpdateAsync(item);
        public Task<int> DeleteAsync(object item) => database.DeleteAsync(item);
        public Task<int> ExecuteAsync(string query, params object[] args) => database.ExecuteAsync(query, args);

        /// <summary>The row of that primary key, null when there is none</summary>
        public Task<T> GetAsync<T>(object primaryKey) where T : new() => database.FindAsync<T>(primaryKey);

        /// <summary>Held while the CloudKit services look a draw up and store it</summary>
        public readonly object DatabaseLock = new object();

        /// <summary>
        /// Runs the work on the synchronous connection while holding its lock, so the async methods
        /// on the same connection wait until it ends. Returns whatever the work returns. The
        /// scanned-game methods below all go through here.
        /// </summary>
        T Locked<T>(Func<SQLiteConnection, T> work)
        {
            var connection = database.GetConnection();
            using (connection.Lock())
                return work(connection);
        }

        #endregion

        #region Past results: the jackpot games

        /// <summary>
        /// Reads the whole table into memory, in no stated order.
        /// </summary>
        public async Task<List<T>> GetAllPastResultItemsIsCloudKitAsync<T>() where T : new() => await database.Table<T>().ToListAsync();

        /// <summary>
        /// Removes every row of that type's table but keeps the table itself.
        /// </summary>
        public Task<int> DeleteAllPastResultItemsIsCloudKitAsync<T>() where T : new() => database.DeleteAllAsync<T>();

        /// <summary>Stores the draws whose draw date is not stored yet</summary>
        async Task<int> SaveNewPastResultsAsync<T>(IEnumerable<T> results, Func<T, DateTime?> drawDate) where T : new()
        {
            // A null batch stores nothing and reports 0.
            if (results == null)
                return 0;
            // New draws are matched to stored ones by draw date value alone. For example, with 1
            // March and 4 March stored, an incoming batch of 4 March and 8 March inserts only 8
            // March and returns 1.
            var stored = (await database.Table<T>().ToListAsync()).Select(drawDate).ToList();
            var added = results.Where(r => !stored.Contains(drawDate(r))).ToList();
            return await database.InsertAllAsync(added);
        }

        /// <summary>
        /// Each game passes the selector for its own DrawDate property, which is the key used to
        /// skip stored draws.
        /// </summary>
        public Task<int> SaveCloudKitEuroJackpotPastResultItemsAsync(IEnumerable<CloudKitEuroJackpotPastResult> results) => SaveNewPastResultsAsync(results, r => r.DrawDate);
        public Task<int> SaveCloudKitLuckyForLifePastResultItemsAsync(IEnumerable<CloudKitLuckyForLifePastResult> results) => SaveNewPastResultsAsync(results, r => r.DrawDate);
        public Task<int> SaveCloudKitMegaMillionsPastResultItemsAsync(IEnumerable<CloudKitMegaMillionsPastResult> results) => SaveNewPastResultsAsync(results, r => r.DrawDate);
        public Task<int> SaveCloudKitMissouriShowMeCashPastResultItemsAsync(IEnumerable<CloudKitMissouriShowMeCashPastResult> results) => SaveNewPastResultsAsync(results, r => r.DrawDate);

        #endregion

        #region Past results: the California games (a table each, dropped and filled again on a full download)

        /// <summary>
        /// Every stored draw of the table, unordered.
        /// </summary>
        async Task<List<T>> AllRecords<T>() where T : new() => await database.Table<T>().ToListAsync();
        /// <summary>
        /// Drops the table with its rows; CreateTable must run again before the table is read or
        /// filled.
        /// </summary>
        async Task DropTable<T>() where T : new() => await database.DropTableAsync<T>();
        public async Task CreateTable<T>() where T : new() => await database.CreateTableAsync<T>();
        Task<int> RecordCount<T>() where T : new() => database.Table<T>().CountAsync();
        /// <summary>
        /// Every record goes in with InsertOrReplace inside one transaction, so a draw with a
        /// stored primary key replaces that row, and a failure rolls the whole batch back.
        /// GetResult rethrows any failure. Otherwise the count returned is records.Count, the
        /// number of records given, not the number of rows changed.
        /// </summary>
        Task<int> AddRecords<T>(List<T> records) => database.RunInTransactionAsync(c => { foreach (var r in records) c.InsertOrReplace(r); }).ContinueWith(t => { t.GetAwaiter().GetResult(); return records.Count; });

        /// <summary>
        /// Each California game gets the same five wrappers over the generic helpers above.
        /// </summary>
        public Task<List<CloudKitCAFantasy5PastResult>> CloudKitCAFantasy5PastResultGetAllRecordsMaximum() => AllRecords<CloudKitCAFantasy5PastResult>();
        public Task CloudKitCAFantasy5PastResultDropTable() => DropTable<CloudKitCAFantasy5PastResult>();
        public Task CloudKitCAFantasy5PastResultCreateTable() => CreateTable<CloudKitCAFantasy5PastResult>();
        public Task<int> CloudKitCAFantasy5PastResultGetRecordCount() => RecordCount<CloudKitCAFantasy5PastResult>();
        public Task<int> CloudKitCAFantasy5PastResultAddRecord(List<CloudKitCAFantasy5PastResult> records) => AddRecords(records);

        public Task<List<CloudKitCASuperLottoPastResult>> CloudKitCASuperLottoPastResultGetAllRecordsMaximum() => AllRecords<CloudKitCASuperLottoPastResult>();
        public Task CloudKitCASuperLottoPastResultDropTable() => DropTable<CloudKitCASuperLottoPastResult>();
        public Task CloudKitCASuperLottoPastResultCreateTable() => CreateTable<CloudKitCASuperLottoPastResult>();
        public Task<int> CloudKitCASuperLottoPastResultGetRecordCount() => RecordCount<CloudKitCASuperLottoPastResult>();
        public Task<int> CloudKitCASuperLottoPastResultAddRecord(List<CloudKitCASuperLottoPastResult> records) => AddRecords(records);

        public Task<List<CloudKitCADailyDerbyPastResult>> CloudKitCADailyDerbyPastResultGetAllRecordsMaximum() => AllRecords<CloudKitCADailyDerbyPastResult>();
        public Task CloudKitCADailyDerbyPastResultDropTable() => DropTable<CloudKitCADailyDerbyPastResult>();
        public Task CloudKitCADailyDerbyPastResultCreateTable() => CreateTable<CloudKitCADailyDerbyPastResult>();
        public Task<int> CloudKitCADailyDerbyPastResultGetRecordCount() => RecordCount<CloudKitCADailyDerbyPastResult>();
        public Task<int> CloudKitCADailyDerbyPastResultAddRecord(List<CloudKitCADailyDerbyPastResult> records) => AddRecords(records);

        public Task<List<CloudKitCash4LifePastResult>> CloudKitCash4LifePastResultGetAllRecordsMaximum() => AllRecords<CloudKitCash4LifePastResult>();
        public Task CloudKitCash4LifePastResultDropTable() => DropTable<CloudKitCash4LifePastResult>();
        public Task CloudKitCash4LifePastResultCreateTable() => CreateTable<CloudKitCash4LifePastResult>();
        public Task<int> CloudKitCash4LifePastResultGetRecordCount() => RecordCount<CloudKitCash4LifePastResult>();
        public Task<int> CloudKitCash4LifePastResultAddRecord(List<CloudKitCash4LifePastResult> records) => AddRecords(records);

        #endregion

        #region Past results: the games that the CloudKit services scan for new draws

        /// <summary>The latest stored draw date of the game, null when none is stored</summary>
        public DateTime? LatestDrawDate<T>() where T : new()
        {
            // The largest DrawDate value is read as a tick count and turned back into a DateTime,
            // which fits DateTime columns stored as ticks. The table is created first, so a game
            // with no stored draws gives null rather than an error.
            var ticks = Locked(c => { c.CreateTable<T>(); return c.ExecuteScalar<long?>($"select max(DrawDate) from {c.GetMapping<T>().TableName}"); });
            return ticks.HasValue ? new DateTime(ticks.Value) : (DateTime?)null;
        }

        /// <summary>
        /// Finds the draw whose DrawDate equals the given value exactly, down to the tick. Gives
        /// null when there is none, and creates the table first if needed.
        /// </summary>
        T PastResultOn<T>(DateTime drawDate) where T : new() =>
            Locked(c => { c.CreateTable<T>(); return c.Query<T>($"select * from {c.GetMapping<T>().TableName} where DrawDate = ?", drawDate).FirstOrDefault(); });

        /// <summary>
        /// The table is created from the record's runtime type, so the first stored draw of a game
        /// also makes its table.
        /// </summary>
        int Insert(object result) => Locked(c => { c.CreateTable(result.GetType()); return c.Insert(result); });

        /// <summary>
        /// Update writes the row with the same primary key and gives 0 when no row has it.
        /// </summary>
        int Update(object result) => Locked(c => c.Update(result));

        /// <summary>
        /// True when the date is an alias of a draw stored under another date. The store keeps each draw once, under its
        /// draw date, so no date is an alias.
        /// </summary>
        public bool DateTimeIsAlias(DateTime drawDate) => false;

        /// <summary>
        /// Each scanned game has the same three calls: look a draw up by its exact date, insert a
        /// new draw, and update a stored one.
        /// </summary>
        public CloudKitPowerballPastResult GetPowerballPastResults(DateTime drawDate) => PastResultOn<CloudKitPowerballPastResult>(drawDate);
        public int InsertPowerballPastResult(CloudKitPowerballPastResult result) => Insert(result);
        public int UpdatePowerballPastResult(CloudKitPowerballPastResult result) => Update(result);

        public CloudKitNewYorkLottoPastResult GetNewYorkLottoPastResults(DateTime drawDate) => PastResultOn<CloudKitNewYorkLottoPastResult>(drawDate);
        public int InsertNewYorkLottoPastResult(CloudKitNewYorkLottoPastResult result) => Insert(result);
        public int UpdateNewYorkLottoPastResult(CloudKitNewYorkLottoPastResult result) => Update(result);

        public CloudKitNorthCarolinaCash5PastResult GetNorthCarolinaCash5PastResults(DateTime drawDate) => PastResultOn<CloudKitNorthCarolinaCash5PastResult>(drawDate);
        public int InsertNorthCarolinaCash5PastResult(CloudKitNorthCarolinaCash5PastResult result) => Insert(result);
        public int UpdateNorthCarolinaCash5PastResult(CloudKitNorthCarolinaCash5PastResult result) => Update(result);

        public CloudKitMissourriLottoPastResult GetMissourriLottoPastResults(DateTime drawDate) => PastResultOn<CloudKitMissourriLottoPastResult>(drawDate);
        public int InsertMissourriLottoPastResult(CloudKitMissourriLottoPastResult result) => Insert(result);
        public int UpdateMissourriLottoPastResult(CloudKitMissourriLottoPastResult result) => Update(result);

        public CloudKitTexasLottoPastResult GetTexasLottoPastResults(DateTime drawDate) => PastResultOn<CloudKitTexasLottoPastResult>(drawDate);
        public int InsertTexasLottoPastResult(CloudKitTexasLottoPastResult result) => Insert(result);
        public int UpdateTexasLottoPastResult(CloudKitTexasLottoPastResult result) => Update(result);

        public CloudKitTexasTwoStepPastResult GetTexasTwoStepPastResults(DateTime drawDate) => PastResultOn<CloudKitTexasTwoStepPastResult>(drawDate);
        public int InsertTexasTwoStepPastResult(CloudKitTexasTwoStepPastResult result) => Insert(result);
        public int UpdateTexasTwoStepPastResult(CloudKitTexasTwoStepPastResult result) => Update(result);

        #endregion

        #region Current results

        /// <summary>The game's current result row (its id is the game's number), a new one when none is stored</summary>
        public async Task<CurrentResult> GetCurrentResult(int id) => await database.FindAsync<CurrentResult>(id) ?? new CurrentResult { Id = id, GameId = id };

        /// <summary>Stores the game's current result as filled from its latest draw</summary>
        public Task<int> SaveDataIncrement(GameType gameType, CurrentResult currentResult)
        {
            // GameId is set from gameType whatever the row held before. InsertOrReplace then
            // overwrites any stored row with the same primary key.
            currentResult.GameId = (int)gameType;
            return database.InsertOrReplaceAsync(currentResult);
        }

        /// <summary>The latest stored draw of a California game as its current result</summary>
        async Task<CurrentResult> LastDraw<T>(Games game, Func<T, DateTimeOffset> drawDate, Func<T, string[]> balls) where T : new()
        {
            // Every draw is loaded and sorted in memory by DrawDate, newest first, and the offset
            // is dropped by taking DateTime. An empty table gives null. The balls are joined with
            // spaces, so 4, 11, 23, 30 and 38 become "4 11 23 30 38".
            var last = (await database.Table<T>().ToListAsync()).OrderByDescending(drawDate).FirstOrDefault();
            return last == null ? null : new CurrentResult { GameId = (int)game, DrawDate = drawDate(last).DateTime, DrawnNumbers = string.Join(" ", balls(last)) };
        }

        /// <summary>
        /// Each game lists its ball fields in draw order. SuperLotto and Cash4Life put their extra
        /// ball last, and Daily Derby lists three horses.
        /// </summary>
        public Task<CurrentResult> GetLastCAFantasy5Async() => LastDraw<CloudKitCAFantasy5PastResult>(Games.Fantasy5, r => r.DrawDate, r => new[] { r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5 });
        public Task<CurrentResult> GetLastCASuperLottoAsync() => LastDraw<CloudKitCASuperLottoPastResult>(Games.SuperLotto, r => r.DrawDate, r => new[] { r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5, r.MegaBall });
        public Task<CurrentResult> GetLastDailyDerbyAsync() => LastDraw<CloudKitCADailyDerbyPastResult>(Games.DailyDerby, r => r.DrawDate, r => new[] { r.Horse1, r.Horse2, r.Horse3 });
        public Task<CurrentResult> GetLastCash4LifeAsync() => LastDraw<CloudKitCash4LifePastResult>(Games.Cash4Life, r => r.DrawDate, r => new[] { r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5, r.CashBall });

        // The stored CloudKit Game record of a California game
        public Task<CloudKitGame> GetLastCAFantasy5FromCloudKitGameTableAsync() => database.FindAsync<CloudKitGame>((int)Games.Fantasy5);
        /// <summary>
        /// The Games value is used as the CloudKitGame primary key, and the lookup gives null when
        /// no row is stored for that game.
        /// </summary>
        public Task<CloudKitGame> GetLastCASuperLottoFromCloudKitGameTableAsync() => database.FindAsync<CloudKitGame>((int)Games.SuperLotto);
        public Task<CloudKitGame> GetLastDailyDerbyFromCloudKitGameTableAsync() => database.FindAsync<CloudKitGame>((int)Games.DailyDerby);
        public Task<CloudKitGame> GetLastCash4LifeFromCloudKitGameTableAsync() => database.FindAsync<CloudKitGame>((int)Games.Cash4Life);

        /// <summary>
        /// The prize of a result that matched that many numbers. The store keeps no prize tiers, only the jackpot, which
        /// matching the five numbers wins.
        /// </summary>
        public Task<int> GetPrizeAsync(int gameId, string jackpot, int matched) =>
            Task.FromResult(matched >= 5 && int.TryParse(jackpot, out var prize) ? prize : 0);

        #endregion
    }
}
