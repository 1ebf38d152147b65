using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.Data
{
    /// <summary>A pool's manager entries (PoolMember rows of Type "Manager") and the members' own records</summary>
    public partial class PlatformStore
    {
        /// <summary>The manager entries of the pool of that name and game; null when it has none</summary>
        public async Task<List<PoolMember>> GetManagers(string poolName, int gameType)
        {
            // A pool matches on both name and game type.
            var pool = GetPoolList().FirstOrDefault(p => p.Name == poolName && p.GameType == gameType);
            var managers = pool == null ? new List<PoolMember>() : (await GetPoolMembers(pool.Id)).Where(m => m.Type == "Manager").ToList();
            // An empty result comes back as null, never as an empty list, so callers must test for
            // null.
            return managers.Count == 0 ? null : managers;
        }

        /// <summary>Saves the member's record (a new one when it has no Id), whether it is in a pool</summary>
        public async Task<int> SaveMemberRecordAsync(Contact contact, bool inPool)
        {
            contact.InPool = inPool;
            // Id 0 means a new record. Either way the result is the affected-row count, not the
            // id.
            return contact.Id == 0 ? await database.InsertAsync(contact) : await database.UpdateAsync(contact);
        }
    }
}
