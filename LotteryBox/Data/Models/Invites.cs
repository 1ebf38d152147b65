using System.Threading.Tasks;
using SQLite;

namespace LotteryBox.Data.Models
{
    /// <summary>An invite to join a pool, sent by this device's user (SenderKey) to a member (RecipientKey)</summary>
    public class Invite
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string RowKey { get; set; }
        public string SenderKey { get; set; }
        public string RecipientKey { get; set; }
        public string PoolKey { get; set; }
        public string InviteStatus { get; set; }
    }

    public enum InviteStatus
    {
        Pending,
        Accepted,
        Declined
    }

    /// <summary>
    /// Publishes invites to their recipients. There is no server here: an invite is published when it is stored
    /// for a member known to this device, and the count of invites published is returned.
    /// </summary>
    public class Publisher
    {
        /// <summary>
        /// Returns 0 when partitionKey names no stored member; otherwise it returns the count of
        /// stored invites whose RowKey equals inviteKey.
        /// </summary>
        public async Task<int> InvitationAsync(string partitionKey, string inviteKey)
        {
            var store = await App.Database.PlatformStoreAsync();
            // Single quotes in the key are doubled so it stays one SQL string literal inside the
            // filter.
            return await store.GetMemberAsync(partitionKey) == null ? 0 : (await store.GetInvitesAsync($"RowKey = '{inviteKey.Replace("'", "''")}'")).Count;
        }
    }
}

namespace LotteryBox.Helpers
{
    /// <summary>A short message over the visible page</summary>
    public static class Toast
    {
        public static void Make(string message, ToastLength length) => LotteryHelper.ShowToast(message, length);
    }
}
