/*
 * Reads and writes the app's check data on the shared SQLite connection: stored draws, custom-game
 * pools, the plays of the bet bucket and favorites, the history of checks, and the draws the
 * statistics read. Plays are told apart by IsInBetBucket, so one LotteryItem table holds both
 * lists. History calls go through PoolHistoryTable, which creates the PoolHistory table when
 * needed before each query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Data
{
    /// <summary>The store of the checks and records: draws to check against, plays (bet bucket and favorites), the history of checks</summary>
    public partial class PlatformStore
    {
        /// <summary>The app's store, as the statistics open it</summary>
        public static Task<PlatformStore> Create() => Task.FromResult(App.Database);

        /// <summary>The stored Powerball draws, the latest first</summary>
        public Task<List<CloudKitPowerballPastResult>> GetPowerballDraws() =>
            database.Table<CloudKitPowerballPastResult>().OrderByDescending(r => r.DrawDate).ToListAsync();

        /// <summary>The first custom game that has a pool, with the pool's combinations</summary>
        public async Task<(CustomGame, Pool, List<PoolCombination>)> GetCustomGamePool()
        {
            // Custom games are tried in table order. The first one that has a pool with a matching
            // GameName wins, and its combinations are those whose PoolId is that pool's Id.
            foreach (var game in await database.Table<CustomGame>().ToListAsync())
            {
                var pool = await database.Table<Pool>().Where(p => p.GameName == game.GameName).FirstOrDefaultAsync();
                if (pool != null)
                    return (game, pool, await database.Table<PoolCombination>().Where(c => c.PoolId == pool.Id).ToListAsync());
            }
            // When no custom game has a pool, all three parts are null, so callers must check the
            // game before using the others.
            return (null, null, null);
        }

        #region Plays: the bet bucket (IsInBetBucket) and the favorites (kept, not in the bucket)

        /// <summary>
        /// The item is saved through StoreProvider, not this connection, and the result is whatever
        /// that InsertAsync returns.
        /// </summary>
        public Task<int> SaveLotteryItemAsync(LotteryItem item) => StoreProvider.InsertAsync(item);

        /// <summary>
        /// One table holds both lists: true gives the bet bucket and false the favorites. Ordering
        /// by the autoincrement Id keeps them in the order they were added.
        /// </summary>
        public Task<List<LotteryItem>> GetLotteryItemsAsync(int gameType, bool inBetBucket) =>
            database.Table<LotteryItem>().Where(i => i.GameType == gameType && i.IsInBetBucket == inBetBucket).OrderBy(i => i.Id).ToListAsync();

        public Task<int> DeleteLotteryItemAsync(int id) => database.DeleteAsync<LotteryItem>(id);

        /// <summary>Keeps the lines as plays in the bet bucket</summary>
        public Task<int> DbSetHistoryItemsAsync(List<HistoryItem> items) =>
            database.InsertAllAsync(items.Select(i => new LotteryItem
            {
                Ball1 = i.BallNumber1 ?? "", Ball2 = i.BallNumber2 ?? "", Ball3 = i.BallNumber3 ?? "", Ball4 = i.BallNumber4 ?? "",
                Ball5 = i.BallNumber5 ?? "", Ball6 = i.BallNumber6 ?? "", MegaBall1 = i.MegaBallNumber ?? "", MegaBall2 = i.MegaBallNumber2 ?? "",
                TicketType = 1, IsInBetBucket = true, TicketDate = DateTime.Now, GameType = i.GameType, GameName = i.Remarks
            }));

        #endregion

        #region History of checks

        async Task<SQLite.SQLiteAsyncConnection> PoolHistoryTable()
        {
            // CreateTableAsync makes the table only when it is missing, so any history call can be
            // the first one on a fresh database.
            await database.CreateTableAsync<PoolHistory>();
            return database;
        }

        /// <summary>
        /// Lists the history with the newest check first.
        /// </summary>
        public async Task<List<PoolHistory>> GetPoolHistoryAsync() =>
            await (await PoolHistoryTable()).Table<PoolHistory>().OrderByDescending(h => h.CheckDate).ToListAsync();

        public async Task<PoolHistory> GetPoolHistoryAsync(int idPoolHistory) =>
            await (await PoolHistoryTable()).Table<PoolHistory>().Where(h => h.idPoolHistory == idPoolHistory).FirstOrDefaultAsync();

        /// <summary>
        /// An Id of 0 means the record was never stored, so it is inserted, and the insert fills
        /// idPoolHistory. Any other Id updates the row with that key.
        /// </summary>
        public async Task<int> SavePoolHistoryAsync(PoolHistory history) =>
            history.idPoolHistory == 0 ? await (await PoolHistoryTable()).InsertAsync(history) : await (await PoolHistoryTable()).UpdateAsync(history);

        /// <summary>
        /// Returns the count of rows deleted, which is 0 when no record has that id.
        /// </summary>
        public async Task<int> DeletePoolHistoryAsync(int idPoolHistory) =>
            await (await PoolHistoryTable()).DeleteAsync<PoolHistory>(idPoolHistory);

        #endregion

        #region Statistics

        public Task<List<Purchase>> GetAllPurchaseAsync() => database.Table<Purchase>().ToListAsync();

        /// <summary>The stored past draws by game: 1 Cash4Life, 2 Powerball, 3 Mega Millions, 4 Fantasy 5, 5 NC Cash 5</summary>
        public async Task<Dictionary<int, List<Purchase>>> LoadData()
        {
            // Balls are joined with spaces, so 3, 14, 15, 22, 40 give "3 14 15 22 40". The extra
            // ball goes to PowerBall, and a missing date becomes DateTime.MinValue.
            static Purchase Draw(DateTime? date, string extra, params object[] balls) => new Purchase
            {
                GameName = "", PurchaseId = "", PurchaseState = "",
                Numbers = string.Join(" ", balls), PowerBall = extra, DrawDate = date ?? DateTime.MinValue
            };

            // Powerball draws keep the latest-first order of GetPowerballDraws, while the other
            // games come in table order. Fantasy 5 and NC Cash 5 pass no extra ball, so their
            // PowerBall is null.
            return new Dictionary<int, List<Purchase>>
            {
                [1] = (await database.Table<CloudKitCash4LifePastResult>().ToListAsync()).Select(r => Draw(r.DrawDate.DateTime, r.CashBall, r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5)).ToList(),
                [2] = (await GetPowerballDraws()).Select(r => Draw(r.DrawDate, r.Powerball.ToString(), r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5)).ToList(),
                [3] = (await database.Table<CloudKitMegaMillionsPastResult>().ToListAsync()).Select(r => Draw(r.DrawDate, r.B6.ToString(), r.B1, r.B2, r.B3, r.B4, r.B5)).ToList(),
                [4] = (await database.Table<CloudKitCAFantasy5PastResult>().ToListAsync()).Select(r => Draw(r.DrawDate.DateTime, null, r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5)).ToList(),
                [5] = (await database.Table<CloudKitNorthCarolinaCash5PastResult>().ToListAsync()).Select(r => Draw(r.DrawDate, null, r.Ball1, r.Ball2, r.Ball3, r.Ball4, r.Ball5)).ToList(),
            };
        }

        #endregion
    }
}
