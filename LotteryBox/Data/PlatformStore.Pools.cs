/*
 * Reads and writes the pools: Pool rows, their PoolCombination rows, member counts, notifications
 * and the side records kept per pool. The async methods use the shared async connection.
 * DeletePool, GetNotification and SaveNotificationHistory instead take the underlying synchronous
 * connection and hold its lock for the whole step, so they block the thread that calls them.
 * AddPoolItem writes the pool before its combination, because the combination is filed under the
 * pool's Id. The record helpers create their table before each use, so a table that was never made
 * reads as empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Resources;

namespace LotteryBox.Data
{
    /// <summary>
    /// The pools: a Pool row, its combination (PoolCombination) and the records kept beside it
    /// </summary>
    public partial class PlatformStore
    {
        /// <summary>Every stored pool with its combination, as the pool lists show them</summary>
        public async Task<List<PoolItemDetail>> GetPoolItemDetails()
        {
            var details = new List<PoolItemDetail>();
            // Pools are taken in Id order, and each one's combination lookup is awaited in turn,
            // one query per pool. A pool with no stored combination is passed null.
            foreach (var pool in await database.Table<Pool>().OrderBy(p => p.Id).ToListAsync())
                details.Add(new PoolItemDetail(pool, (await GetPoolCombination(pool.Id, pool.GameType))?.FirstOrDefault()));
            return details;
        }

        /// <summary>A pool is active until the day after its last draw date</summary>
        static bool IsActive(Pool pool) => pool.DrawEndDate == null || pool.DrawEndDate.Value.Date >= DateTime.Today;

        /// <summary>
        /// Both counts come from one load of every pool. For example, three pools whose DrawEndDate
        /// is yesterday, today and null give TotalCount 3 and ActiveCount 2.
        /// </summary>
        public async Task<PoolCountInfo> GetPoolCountInfo()
        {
            var pools = await database.Table<Pool>().ToListAsync();
            return new PoolCountInfo { TotalCount = pools.Count, ActiveCount = pools.Count(IsActive) };
        }

        /// <summary>The active pools, each with the number of active pools of its game</summary>
        public async Task<List<ActivePoolInfo>> GetActivePools()
        {
            var active = (await database.Table<Pool>().ToListAsync()).Where(IsActive).ToList();
            // PoolCount groups by GameName, not GameType, and counts only active pools, so two
            // active pools of one game each report 2. The filtering runs in memory after every
            // pool row is loaded.
            return active.Select(p => new ActivePoolInfo { Id = p.Id, GameName = p.GameName, GameType = (Enums.GameType)p.GameType, PoolCount = active.Count(a => a.GameName == p.GameName) }).ToList();
        }

        /// <summary>The contacts that have paid into the pool</summary>
        public async Task<int> GetTotalPoolMember(int poolId)
        {
            var members = await Records<PoolMember>();
            // Rows without a ContactId are skipped, and each contact counts once however many rows
            // it has, so a contact with three payment rows counts 1. Reading through Records
            // creates the PoolMember table on first use, so a new database gives 0.
            return members.Where(m => m.PoolId == poolId && m.ContactId != null).Select(m => m.ContactId).Distinct().Count();
        }

        /// <summary>Saves a new pool, or the name of a stored one (PoolID), and the combination when it has numbers; returns the pool's id</summary>
        public async Task<int> AddPoolItem(PoolItem item)
        {
            // An item whose PoolID matches no row, such as 0, makes a new pool from the item. A
            // stored pool keeps its game, cost and dates and takes only the item's name.
            var pool = await database.Table<Pool>().Where(p => p.Id == item.PoolID).FirstOrDefaultAsync();
            if (pool == null)
                pool = new Pool { PoolDate = DateTime.Now, GameType = item.GameType, GameName = item.GameName, ContributionCost = item.ContributionCost, HasMembers = item.HasMembers, DrawStartDate = item.StartDate, DrawEndDate = item.EndDate };
            pool.Name = item.Name;
            // The combination below and the returned value both use pool.Id after the insert, so
            // they depend on the insert filling it in.
            if (pool.Id == 0)
                await database.InsertAsync(pool);
            else
                await database.UpdateAsync(pool);

            if (!string.IsNullOrWhiteSpace(item.Numbers))
            {
                // Commas and dashes both separate numbers, and six empty strings are appended so
                // indexes 0 to 5 always exist. For example, "3, 12-25" gives 3, 12 and 25 for
                // Ball1 to Ball3 and empty strings for Ball4 to Ball6. Any numbers past the sixth
                // are ignored.
                var balls = item.Numbers.Replace(',', '-').Split('-').Select(n => n.Trim()).Concat(Enumerable.Repeat(string.Empty, 6)).ToArray();
                // The pool's first stored combination is reused, so editing the numbers overwrites
                // it rather than adding another. A new combination starts with empty mega balls,
                // and this method never sets them.
                var combination = (await GetPoolCombination(pool.Id, pool.GameType))?.FirstOrDefault()
                    ?? new PoolCombination { PoolId = pool.Id, GameType = pool.GameType, GameName = pool.GameName, MegaBall1 = string.Empty, MegaBall2 = string.Empty };
                combination.Ball1 = balls[0]; combination.Ball2 = balls[1]; combination.Ball3 = balls[2];
                combination.Ball4 = balls[3]; combination.Ball5 = balls[4]; combination.Ball6 = balls[5];
                combination.TicketDate = DateTime.Now;
                if (combination.Id == 0)
                    await database.InsertAsync(combination);
                else
                    await database.UpdateAsync(combination);
            }
            return pool.Id;
        }

        /// <summary>Deletes the pool and its combinations; false when no such pool is stored. Runs on the caller's thread.</summary>
        public bool DeletePool(int poolId)
        {
            // Both deletes run under one lock, so no other user of the connection can run between
            // them. The result depends only on the Pool delete, so an id that has combinations but
            // no Pool row still loses the combinations and returns false.
            var connection = database.GetConnection();
            using (connection.Lock())
            {
                connection.Table<PoolCombination>().Delete(c => c.PoolId == poolId);
                return connection.Delete<Pool>(poolId) > 0;
            }
        }

        /// <summary>The notification the app shows for one of its events; runs on the caller's thread</summary>
        public NotificationDTO GetNotification(AppNotification appNotification)
        {
            // The event's enum name is both the lookup key and the message, with underscores
            // turned into spaces, so a member named A_B shows "A B". When no row matches, Id and
            // GameType are 0 and IsNotify is true, so notifications are on by default.
            var name = appNotification.ToString();
            Notification notification;
            var connection = database.GetConnection();
            using (connection.Lock())
                notification = connection.Table<Notification>().Where(n => n.ContainerName == name).FirstOrDefault();

            return new NotificationDTO
            {
                Id = notification?.Id ?? 0,
                NotificationId = notification?.Id ?? 0,
                ContainerName = name,
                IsNotify = notification?.IsNotify ?? true,
                GameType = notification?.GameType ?? 0,
                Title = AppResources.Pool,
                Message = name.Replace('_', ' ')
            };
        }

        /// <summary>
        /// Inserts one history row while the connection lock is held, and returns what Insert
        /// returns.
        /// </summary>
        public int SaveNotificationHistory(NotificationHistory notificationHistory)
        {
            var connection = database.GetConnection();
            using (connection.Lock())
                return connection.Insert(notificationHistory);
        }

        #region Records of historic and simulated pools

        /// <summary>
        /// CreateTableAsync leaves an existing table and its rows in place. On a fresh database it
        /// makes the table first, so the read gives an empty list rather than failing.
        /// </summary>
        async Task<List<T>> Records<T>() where T : new()
        {
            await database.CreateTableAsync<T>();
            return await database.Table<T>().ToListAsync();
        }

        /// <summary>
        /// FindAsync looks the row up by primary key and gives null when no row has that id.
        /// </summary>
        async Task<T> Record<T>(int id) where T : new()
        {
            await database.CreateTableAsync<T>();
            return await database.FindAsync<T>(id);
        }

        /// <summary>
        /// Creating the table first lets the first record of a kind be stored without any setup
        /// step. Returns the insert's row count.
        /// </summary>
        async Task<int> AddRecord<T>(T record) where T : new()
        {
            await database.CreateTableAsync<T>();
            return await database.InsertAsync(record);
        }

        /// <summary>
        /// The deletes below find the row by the primary key of the item passed in.
        /// </summary>
        public Task<List<PoolHistory>> GetHistory() => Records<PoolHistory>();
        public Task<List<PoolValidation>> GetValidateReport() => Records<PoolValidation>();
        public Task<List<PoolWinner>> GetWinners() => Records<PoolWinner>();
        public Task<List<PoolWinnerHistory>> GetWinnersHistory() => Records<PoolWinnerHistory>();
        public Task<int> DeleteHistoryAsync(PoolHistory item) => database.DeleteAsync(item);
        public Task<int> DeleteValidateAsync(PoolValidation item) => database.DeleteAsync(item);
        public Task<int> DeleteWinnerAsync(PoolWinner item) => database.DeleteAsync(item);
        public Task<int> DeleteWinnersHistoryAsync(PoolWinnerHistory item) => database.DeleteAsync(item);

        /// <summary>
        /// Each of these looks one record up by its primary key, giving null when it is not stored.
        /// </summary>
        public Task<PoolBonification> GetPoolBonification(int id) => Record<PoolBonification>(id);
        public Task<PoolRefund> GetPoolRefund(int id) => Record<PoolRefund>(id);
        public Task<PoolRetirement> GetPoolRetirement(int id) => Record<PoolRetirement>(id);
        public Task<PoolDates> GetPoolDates(int id) => Record<PoolDates>(id);
        public Task<PoolPrize> GetPoolPrizes(int id) => Record<PoolPrize>(id);
        public Task<int> AddBonificationAsync(PoolBonification item) => AddRecord(item);
        public Task<int> AddRefundAsync(PoolRefund item) => AddRecord(item);
        public Task<int> AddRetirementAsync(PoolRetirement item) => AddRecord(item);
        public Task<int> DeleteBonificationAsync(PoolBonification item) => database.DeleteAsync(item);
        public Task<int> DeleteRefundAsync(PoolRefund item) => database.DeleteAsync(item);
        public Task<int> DeleteRetirementAsync(PoolRetirement item) => database.DeleteAsync(item);
        public Task<int> DeleteDatesAsync(PoolDates item) => database.DeleteAsync(item);
        public Task<int> DeleteResultsAsync(PoolPrize item) => database.DeleteAsync(item);

        /// <summary>The stored pools with their member and combination counts</summary>
        public async Task<List<PoolDTO>> GetPoolDTO()
        {
            // Members are loaded once for all pools. ContactCount uses the same rule as
            // GetTotalPoolMember: distinct non-null ContactIds in that pool.
            var members = await Records<PoolMember>();
            var dtos = new List<PoolDTO>();
            foreach (var pool in await database.Table<Pool>().ToListAsync())
                dtos.Add(new PoolDTO
                {
                    Id = pool.Id, Name = pool.Name, GameType = pool.GameType, PoolDate = pool.PoolDate, HasMembers = pool.HasMembers,
                    ContributionCost = pool.ContributionCost, Fund = pool.Fund, DrawStartDate = pool.DrawStartDate, DrawEndDate = pool.DrawEndDate,
                    ContactCount = members.Where(m => m.PoolId == pool.Id && m.ContactId != null).Select(m => m.ContactId).Distinct().Count(),
                    CombinationCount = (await GetPoolCombination(pool.Id, pool.GameType))?.Count ?? 0
                });
            // CombinationCount is 0 when the combination lookup gives null.
            return dtos;
        }

        /// <summary>Deletes the given pools</summary>
        public async Task<int> DeletePoolDTOAsync(List<PoolDTO> pools)
        {
            // Each DeletePool call blocks on the connection lock, so it runs on a thread-pool
            // thread, one pool after another. Only pools whose Pool row was removed are counted:
            // three pools with one already gone return 2.
            var deleted = 0;
            foreach (var pool in pools)
                deleted += await Task.Run(() => DeletePool(pool.Id) ? 1 : 0);
            return deleted;
        }

        #endregion
    }
}
