using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Data
{
    /// <summary>
    /// The members: each a Contact row; a member belongs to a pool by the PoolMember records of the pool (its debit, and the pool's credit)
    /// </summary>
    public partial class PlatformStore
    {
        /// <summary>Saves a new member, or the changes of a stored one (its Id); returns the member's id</summary>
        public async Task<int> AddContact(ContactItem item)
        {
            var contact = await database.Table<Contact>().Where(c => c.Id == item.Id).FirstOrDefaultAsync() ?? new Contact { RowKey = Guid.NewGuid().ToString() };
            var name = (item.Name ?? string.Empty).Trim();
            var space = name.IndexOf(' ');
            contact.FirstName = space < 0 ? name : name.Substring(0, space);
            contact.LastName = space < 0 ? string.Empty : name.Substring(space + 1).Trim();
            contact.Email = item.Email?.Trim();
            contact.PhoneNumber = item.Phone;
            contact.Address = item.Address;
            if (contact.Id == 0)
                await database.InsertAsync(contact);
            else
                await database.UpdateAsync(contact);
            item.Id = contact.Id;
            item.RowKey = contact.RowKey;
            return contact.Id;
        }

        public async Task<IEnumerable<PoolMember>> GetPoolMembers(int poolId) => (await Records<PoolMember>()).Where(m => m.PoolId == poolId);

        public Task<int> AddPoolMember(PoolMember member) => AddRecord(member);

        /// <summary>The members of a pool: the contacts that have paid into it</summary>
        public async Task<IEnumerable<Contact>> GetPoolContacts(int poolId)
        {
            var ids = (await GetPoolMembers(poolId)).Where(m => m.ContactId != null).Select(m => m.ContactId.Value).ToList();
            return (await GetContacts()).Where(c => ids.Contains(c.Id));
        }

        /// <summary>Adds each member to the pool: the member's debit of the pool's fee and the pool's matching credit</summary>
        public async Task AddMembersToPool(IEnumerable<int> contactIds, int poolId)
        {
            var pool = await database.FindAsync<Pool>(poolId);
            foreach (var contactId in contactIds)
            {
                await AddPoolMember(new PoolMember { Amount = pool.ContributionCost, ContactId = contactId, CreatedAt = DateTime.Now, PoolId = poolId, Status = TransactionStatus.Pending.ToString(), Type = TransactionType.Debit.ToString() });
                await AddPoolMember(new PoolMember { Amount = pool.ContributionCost, ContactId = null, CreatedAt = DateTime.Now, PoolId = poolId, Status = TransactionStatus.Pending.ToString(), Type = TransactionType.Credit.ToString() });
            }
            pool.HasMembers = true;
            await database.UpdateAsync(pool);
        }

        /// <summary>The stored pools, read at once (the pickers list them)</summary>
        public List<Pool> GetPoolList()
        {
            var connection = database.GetConnection();
            using (connection.Lock())
                return connection.Table<Pool>().OrderBy(p => p.Id).ToList();
        }
    }
}
