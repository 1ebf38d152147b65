using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.Database
{
    /// <summary>The members kept in the app's store, as the member pages read them</summary>
    public class MemberDatabase
    {
        public static MemberDatabase Instance { get; } = new MemberDatabase();

        /// <summary>The members, those whose name holds the query when one is given</summary>
        public async Task<List<ContactItem>> GetMembers(string query = null) => Matching(await App.Database.GetContacts(), query);

        /// <summary>
        /// Items are numbered before filtering, so a member keeps its place in the full name-sorted
        /// list. The query is trimmed and compared ignoring case; a blank query keeps everyone.
        /// </summary>
        internal static List<ContactItem> Matching(IEnumerable<Data.Models.Contact> contacts, string query) =>
            contacts.OrderBy(c => c.FirstName).ThenBy(c => c.LastName).Select((c, i) => ContactItem.From(c, i))
                .Where(m => string.IsNullOrWhiteSpace(query) || m.Name.IndexOf(query.Trim(), System.StringComparison.OrdinalIgnoreCase) >= 0)
                .ToList();
    }

    /// <summary>The pools kept in the app's store and their members, as the member pages read them</summary>
    public class PoolDatabase
    {
        public static PoolDatabase Instance { get; } = new PoolDatabase();

        /// <summary>
        /// Every read goes to the store and builds new items.
        /// </summary>
        public List<PoolItemDetail> Pools => App.Database.GetPoolList().Select(p => new PoolItemDetail(p, null)).ToList();

        /// <summary>The pool's members, those whose name holds the query when one is given</summary>
        public async Task<List<ContactItem>> GetMembersForPool(int idPool, string query = null) =>
            MemberDatabase.Matching(await App.Database.GetPoolContacts(idPool), query);

        /// <summary>
        /// Only the members' ids are passed to the store.
        /// </summary>
        public Task AddMemberToPool(IEnumerable<IContactItemDetail> members, int idPool) =>
            App.Database.AddMembersToPool(members.Select(m => m.idMember).ToList(), idPool);
    }
}
