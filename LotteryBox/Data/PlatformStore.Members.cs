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
            // An unknown Id, 0 included, gives a new contact with a fresh RowKey; a stored contact
            // keeps its key.
            var contact = await database.Table<Contact>().Where(c => c.Id == item.Id).FirstOrDefaultAsync() ?? new Contact { RowKey = Guid.NewGuid().ToString() };
            var name = (item.Name ?? string.Empty).Trim();
            // Splits at the first space: "A B C" gives first name "A" and last name "B C"; a name
            // with no space gets an empty last name.
            var space = name.IndexOf(' ');
            contact.FirstName = space < 0 ? name : name.Substring(0, space);
            contact.LastName = space < 0 ? string.Empty : name.Substring(space + 1).Trim();
            // Only the email is trimmed; phone and address are stored as given.
            contact.Email = item.Email?.Trim();
            contact.PhoneNumber = item.Phone;
            contact.Address = item.Address;
            if (contact.Id == 0)
                await database.InsertAsync(contact);
            else
                await database.UpdateAsync(contact);
            // Writes the stored id and key back, so the caller's item matches the row.
            item.Id = contact.Id;
            item.RowKey = contact.RowKey;
            return contact.Id;
        }

        /// <summary>
        /// Loads every record and filters in memory.
        /// </summary>
        public async Task<IEnumerable<PoolMember>> GetPoolMembers(int poolId) => (await Records<PoolMember>()).Where(m => m.PoolId == poolId);

        public Task<int> AddPoolMember(PoolMember member) => AddRecord(member);

        /// <summary>The members of a pool: the contacts that have paid into it</summary>
        public async Task<IEnumerable<Contact>> GetPoolContacts(int poolId)
        {
            // Credit rows have no contact and are skipped; a contact with several debits still
            // appears once.
            var ids = (await GetPoolMembers(poolId)).Where(m => m.ContactId != null).Select(m => m.ContactId.Value).ToList();
            return (await GetContacts()).Where(c => ids.Contains(c.Id));
        }

        /// <summary>Adds each member to the pool: the member's debit of the pool's fee and the pool's matching credit</summary>
        public async Task AddMembersToPool(IEnumerable<int> contactIds, int poolId)
        {
            // The pool must exist, because the fee is read from it.
            var pool = await database.FindAsync<Pool>(poolId);
            foreach (var contactId in contactIds)
            {
                // Two Pending rows per contact, each of the pool's fee: a debit for the member and
                // a credit with no contact. Three contacts give six rows.
                await AddPoolMember(new PoolMember { Amount = pool.ContributionCost, ContactId = contactId, CreatedAt = DateTime.Now, PoolId = poolId, Status = TransactionStatus.Pending.ToString(), Type = TransactionType.Debit.ToString() });
                await AddPoolMember(new PoolMember { Amount = pool.ContributionCost, ContactId = null, CreatedAt = DateTime.Now, PoolId = poolId, Status = TransactionStatus.Pending.ToString(), Type = TransactionType.Credit.ToString() });
            }
            // Set even when contactIds is empty.
            pool.HasMembers = true;
            await database.UpdateAsync(pool);
        }

        /// <summary>The stored pools, read at once (the pickers list them)</summary>
        public List<Pool> GetPoolList()
        {
            // Reads synchronously under the connection's lock, so the read does not interleave
            // with async work on the same connection.
            var connection = database.GetConnection();
            using (connection.Lock())
                return connection.Table<Pool>().OrderBy(p => p.Id).ToList();
        }
    }
}

namespace LotteryBox.Data
{
    /// <summary>
    /// The invites: a pool's feed lists the members of the book not in the pool yet, and each can be invited once
    /// </summary>
    public partial class PlatformStore
    {
        public Task<PlatformStore> PlatformStoreAsync() => Task.FromResult(this);

        /// <summary>The members that can be invited to the pool (its key): those not in it</summary>
        public async Task<IEnumerable<Contact>> GetMembersAsync(string poolKey)
        {
            // The key must be a pool id's text; int.Parse throws otherwise.
            var inPool = (await GetPoolContacts(int.Parse(poolKey))).Select(c => c.Id).ToList();
            return (await GetContacts()).Where(c => !inPool.Contains(c.Id)).OrderBy(c => c.FirstName).ThenBy(c => c.LastName);
        }

        /// <summary>A member by its key, or by a clause naming its key ("PartnerKey = 'key'"); null when none</summary>
        public async Task<ContactItem> GetMemberAsync(string keyOrClause)
        {
            // In the clause form the key runs from the first quote to the character before the
            // last one, with doubled quotes collapsed: "PartnerKey = 'a''b'" gives a'b.
            var quote = keyOrClause.IndexOf('\'');
            var key = quote < 0 ? keyOrClause : keyOrClause.Substring(quote + 1, keyOrClause.Length - quote - 2).Replace("''", "'");
            var contact = await database.Table<Contact>().Where(c => c.RowKey == key).FirstOrDefaultAsync();
            return contact == null ? null : ContactItem.From(contact);
        }

        public Task<int> SaveInviteAsync(Invite invite) => AddRecord(invite);

        /// <summary>The invites that meet the clause (a SQL condition on the Invite columns)</summary>
        public async Task<List<Invite>> GetInvitesAsync(string whereClause)
        {
            // Creates the table first so the query works before any invite is saved.
            await database.CreateTableAsync<Invite>();
            return await database.QueryAsync<Invite>("select * from Invite where " + whereClause);
        }

        /// <summary>The members in a pool that meet the clause (a SQL condition on the Contact columns)</summary>
        public async Task<List<Contact>> GetPoolMembersAsync(string whereClause)
        {
            await database.CreateTableAsync<PoolMember>();
            // A member is any contact with a PoolMember row in any pool. The table is created
            // first so the subquery works on a fresh database.
            return await database.QueryAsync<Contact>("select * from Contact where Id in (select ContactId from PoolMember) and " + whereClause);
        }

        /// <summary>An invite the partner (its key) has sent that meets the clause; null when none</summary>
        public async Task<Invite> GetPartnerInvitesAsync(string partitionKey, string whereClause) =>
            (await GetInvitesAsync(whereClause)).FirstOrDefault(i => i.SenderKey == partitionKey);
    }
}
