/*
 * Wraps one SQLiteAsyncConnection, offering async insert, update and read-whole-table calls
 * alongside synchronous typed queries. Each synchronous query takes the connection's lock and
 * applies an optional TableQuery filter that SQLite-net turns into SQL. Rows are read into a list
 * before the lock is released. Single-row lookups take the first match and return null when
 * nothing matches. The past-result lists come back newest draw first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using SQLite;

namespace LotteryBox.Data
{
    /// <summary>
    /// The store's connection: the one SQLite database that the PlatformStore reaches as storeManager,
    /// StoreProvider and PlatformServices
    /// </summary>
    public class StoreManager
    {
        readonly SQLiteAsyncConnection connection;

        public StoreManager(SQLiteAsyncConnection connection)
        {
            this.connection = connection;
        }

        public SQLiteAsyncConnection GetConnection() => connection;

        public Task<int> InsertAsync<T>(T item) => connection.InsertAsync(item);

        public Task<int> UpdateAsync<T>(T item) => connection.UpdateAsync(item);

        /// <summary>
        /// Reads every row of the table; PlatformStore's callers then take the first row or the
        /// whole list.
        /// </summary>
        public async Task<IEnumerable<T>> GetAsync<T>() where T : new() => await connection.Table<T>().ToListAsync();

        // The synchronous queries below run on the caller's thread (the store calls them inside Task.Run)
        List<T> Query<T>(Func<TableQuery<T>, TableQuery<T>> filter = null) where T : new()
        {
            var sync = connection.GetConnection();
            // ToList runs inside the using block, so every row is read before the lock is
            // released.
            using (sync.Lock())
            {
                var table = sync.Table<T>();
                // With no filter, the whole table is read.
                return (filter == null ? table : filter(table)).ToList();
            }
        }

        public IEnumerable<AppMessage> AppMessages() => Query<AppMessage>();

        public Purchase PurchaseForGameName(string gameName) => Query<Purchase>(q => q.Where(p => p.GameName == gameName)).FirstOrDefault();

        /// <summary>
        /// Matching rows are loaded and then counted in memory rather than counted in SQL.
        /// </summary>
        public int NumberOfActiveCustomGames() => Query<Purchase>(q => q.Where(p => p.IsActive && p.CustomGameType != 0)).Count;

        public CustomGame CustomGameForGameName(string gameName) => Query<CustomGame>(q => q.Where(g => g.GameName == gameName)).FirstOrDefault();

        public List<Purchase> PurchasesForCustomGames() => Query<Purchase>(q => q.Where(p => p.CustomGameType != 0));

        public List<CustomGame> CustomGames() => Query<CustomGame>();

        public GameColor ColorForGameNameAndThemeName(string gameName, string themeName) =>
            Query<GameColor>(q => q.Where(c => c.GameName == gameName && c.ThemeName == themeName)).FirstOrDefault();

        public List<AvailableTheme> ThemesAvailable() => Query<AvailableTheme>();

        public List<CustomRange> SetupCustomRangesForGame(int gameType, string gameName) =>
            Query<CustomRange>(q => q.Where(r => r.GameType == gameType && r.GameName == gameName));

        public CustomCollection CustomCollectionById(int collectionId) => Query<CustomCollection>(q => q.Where(c => c.Id == collectionId)).FirstOrDefault();

        /// <summary>
        /// Returns the first collection of that game type and name, or null when there is none.
        /// </summary>
        public CustomCollection CustomCollectionForGameAndNumbers(int gameType, string gameName) => CustomCollectionsForGame(gameType, gameName).FirstOrDefault();

        public List<CustomCollection> CustomCollectionsForGame(int gameType, string gameName) =>
            Query<CustomCollection>(q => q.Where(c => c.GameType == gameType && c.GameName == gameName));

        public List<Number> NumbersForCustomCollectionById(int collectionId) => Query<Number>(q => q.Where(n => n.CustomCollectionID == collectionId));

        /// <summary>
        /// Winning numbers, newest draw first; the other past-result queries below are ordered the
        /// same way.
        /// </summary>
        public List<CloudKitCAFantasy5PastResult> CloudKitCAF5DWinningNumbers() => Query<CloudKitCAFantasy5PastResult>(q => q.OrderByDescending(r => r.DrawDate));

        public List<CloudKitCADailyDerbyPastResult> CloudKitCADDWinningNumbers() => Query<CloudKitCADailyDerbyPastResult>(q => q.OrderByDescending(r => r.DrawDate));

        public List<CloudKitCash4LifePastResult> CloudKitCALifeWinningNumbers() => Query<CloudKitCash4LifePastResult>(q => q.OrderByDescending(r => r.DrawDate));

        public List<CloudKitEuroJackpotPastResult> CloudKitCAEWinningNumbers() => Query<CloudKitEuroJackpotPastResult>(q => q.OrderByDescending(r => r.DrawDate));

        public List<CloudKitCASuperLottoPastResult> CloudKitCASLWinningNumbers() => Query<CloudKitCASuperLottoPastResult>(q => q.OrderByDescending(r => r.DrawDate));

        /// <summary>
        /// Matches on GameId rather than on a GameType column.
        /// </summary>
        public CurrentResult CloudKitCACurrentLotteryResult(int gameType) => Query<CurrentResult>(q => q.Where(r => r.GameId == gameType)).FirstOrDefault();

        public CloudKitGame CloudKitGameById(int gameType) => Query<CloudKitGame>(q => q.Where(g => g.GameType == gameType)).FirstOrDefault();

        /// <summary>
        /// Returns the same row as CloudKitGameById.
        /// </summary>
        public CloudKitGame CloudKitGameRules(int gameType) => CloudKitGameById(gameType);

        public List<CloudKitGame> CloudKitCALotteryResults() => Query<CloudKitGame>();

        /// <summary>
        /// Game type and ordering run in SQL, and the year filter runs in memory. A null year keeps
        /// every row; otherwise the year must match DrawDate.Year as ToString writes it.
        /// </summary>
        public List<LotteryResult> LotteryResultForGame(int gameType, string year) =>
            Query<LotteryResult>(q => q.Where(r => r.GameType == gameType).OrderByDescending(r => r.DrawDate))
                .Where(r => year == null || r.DrawDate.Year.ToString() == year).ToList();

        /// <summary>
        /// The combinationType argument is matched against each item's GameRuleType.
        /// </summary>
        public IEnumerable<LotteryItem> LotteryItemsForGame(int gameType, int combinationType) =>
            Query<LotteryItem>(q => q.Where(i => i.GameType == gameType && i.GameRuleType == combinationType));

        public Notification NotificationById(int id) => Query<Notification>(q => q.Where(n => n.Id == id)).FirstOrDefault();
    }
}
