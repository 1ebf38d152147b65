/*
 * Serves the pick pages by running each read or write synchronously on the SQLite connection
 * behind the async one, with its lock held for the whole method. Holding the lock keeps another
 * caller's statements from landing between one method's steps, such as a collection's delete and
 * re-insert. A custom collection is stored as one CustomCollection row plus Number rows, each
 * Number's BallNumberType being the index of the combination it belongs to. SavePool rewrites only
 * combination 0, while SaveCustomCollectionItem rewrites every combination, numbering them by
 * their order in the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryKit;
using SQLite;

namespace LotteryBox.Data.Repositories
{
    /// <summary>
    /// The pick pages' data, read and written at once on the store's connection: game rules, and custom collections
    /// (a CustomCollection row, and a Number row per ball whose BallNumberType is the combination it belongs to)
    /// </summary>
    public class AppDataRepository
    {
        readonly SQLiteAsyncConnection connection;

        public AppDataRepository(SQLiteAsyncConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Lock returns a disposable that releases the lock when work returns or throws; the
        /// caller's thread waits for both the lock and the work.
        /// </summary>
        T Run<T>(Func<SQLiteConnection, T> work)
        {
            var sync = connection.GetConnection();
            using (sync.Lock())
                return work(sync);
        }

        /// <summary>
        /// Uses the cached current rule only when its GameType equals gameNo; a null current rule
        /// or another game falls back to the standard rule.
        /// </summary>
        public GameRule GetGameRule(int gameNo) =>
            GameInfoManager.CurrentGameRule?.GameType == gameNo ? GameInfoManager.CurrentGameRule : PlatformStore.StandardGameRule(gameNo);

        public GameInfo GetGameInfo(int gameNo) => GameInfoManager.GetGameInfo(GetGameRule(gameNo));

        /// <summary>The game a page was opened for: its stored purchase, else the current game</summary>
        public Purchase GetCurrentGame(Purchase position) =>
            Run(db => db.Table<Purchase>().Where(p => p.Id == position.Id).FirstOrDefault()) ?? GameInfoManager.CurrentGame;

        /// <summary>Keeps a pool as a custom collection of its game, its numbers as the collection's first combination</summary>
        public int SavePool(PoolItemDetail pool, bool isNew = false, bool isAddToCustomPool = false) => Run(db =>
        {
            // May be null; the purchase only serves as a fallback for the collection's game name
            // and type.
            var purchase = db.Table<Purchase>().Where(p => p.Id == pool.PurchaseId).FirstOrDefault();
            // isNew forces a fresh row even when pool.ID names a stored collection; an ID matching
            // no row also gets a fresh row, whose Id is 0.
            var collection = isNew ? new CustomCollection() : db.Table<CustomCollection>().Where(c => c.Id == pool.ID).FirstOrDefault() ?? new CustomCollection();
            collection.Name = pool.PoolName ?? "";
            collection.GameName = pool.GameName ?? purchase?.GameName ?? GameInfoManager.CurrentGameInfo?.GameName;
            // The pool's own GameType is used only when the pool names its game. For example, with
            // no pool game name, no purchase and no current game info, this falls back to
            // pool.GameType.
            collection.GameType = pool.GameName != null ? pool.GameType : purchase?.GameType ?? GameInfoManager.CurrentGameInfo?.GameType ?? pool.GameType;
            // Id 0 marks a row not yet stored. The key the new row gets is copied back to the pool
            // so the caller's object names the stored collection.
            if (collection.Id == 0) db.Insert(collection); else db.Update(collection);
            pool.ID = collection.Id;

            // Only combination 0 is replaced; the collection's other combinations stay as they
            // are.
            db.Table<Number>().Delete(n => n.CustomCollectionID == collection.Id && n.BallNumberType == 0);
            // Entries that do not parse as integers are skipped: "3, 7,x,,12" stores 3, 7 and 12,
            // and a null PoolNumber stores none.
            foreach (var ball in (pool.PoolNumber ?? "").Split(',').Where(n => int.TryParse(n, out _)))
                db.Insert(new Number { BallNumber = int.Parse(ball), BallNumberType = 0, CustomCollectionID = collection.Id });
            return collection.Id;
        });

        /// <summary>The custom collections of a game (of every game when none is given)</summary>
        public List<CustomCollectionItem> GetCustomCollectionItems(string gameName = null) => Run(db =>
        {
            // Every collection is loaded and then filtered in memory; a null gameName keeps them
            // all.
            var collections = db.Table<CustomCollection>().ToList().Where(c => gameName == null || c.GameName == gameName);
            return collections.Select(c =>
            {
                // One query per collection, run under the lock already taken by Run.
                var numbers = db.Table<Number>().Where(n => n.CustomCollectionID == c.Id).ToList();
                // Combinations come from grouping the Number rows by BallNumberType in ascending
                // order. Rows typed 0 and 2 give two combinations, at indexes 0 and 1, and saving
                // the item later stores them as 0 and 1.
                var item = new CustomCollectionItem
                {
                    Id = c.Id, Name = c.Name, GameType = c.GameType, GameName = c.GameName, CombinationType = LotteryBox.Enums.CombinationType.Combination,
                    GameDetail = new GameDetail { Info = new GameDetailInfo { Type = (GameType)c.GameType, GuesserType = GameType.None } },
                    Combinations = numbers.GroupBy(n => n.BallNumberType).OrderBy(g => g.Key)
                        .Select(g => new Combination(new[] { g.ToList() }, LotteryBox.Enums.CombinationType.Combination)).ToList()
                };
                // PoolNumber joins the first combination's ball numbers with commas; a collection
                // with no Number rows gets an empty string.
                item.pool = new PoolItemDetail
                {
                    ID = c.Id, PoolName = c.Name, GameName = c.GameName, GameType = c.GameType,
                    PoolNumber = string.Join(",", item.Combinations.FirstOrDefault()?.Balls.Select(b => b.BallNumber) ?? Enumerable.Empty<int>())
                };
                return item;
            }).ToList();
        });

        /// <summary>Keeps a custom collection's name and combinations</summary>
        public void SaveCustomCollectionItem(CustomCollectionItem item) => Run(db =>
        {
            // First throws when no collection has item.Id, before anything is written.
            var collection = db.Table<CustomCollection>().Where(c => c.Id == item.Id).First();
            collection.Name = item.Name;
            db.Update(collection);
            // Every Number row of the collection is removed, and each combination's index in the
            // list becomes its stored BallNumberType.
            db.Table<Number>().Delete(n => n.CustomCollectionID == item.Id);
            for (int i = 0; i < item.Combinations.Count; i++)
                foreach (var ball in item.Combinations[i].Balls)
                    db.Insert(new Number { BallNumber = ball.BallNumber, BallNumberType = i, CustomCollectionID = item.Id });
            // Run needs a value to return; the void method discards it.
            return 0;
        });
    }
}
