namespace LotteryBox.Models
{
    /// <summary>A pool as the pool, member and pick pages and view models read it.</summary>
    public interface IPoolItemDetail
    {
        /// <summary>
        /// Every member is get-only, so code reading a pool through this interface cannot change
        /// it.
        /// </summary>
        int Id { get; }
        int idPool { get; }
        string PoolName { get; }
        string CustomPoolName { get; }
        string GameName { get; }
        int GameType { get; }
        decimal Fee { get; }
        string Locator { get; }
        int UID { get; }
        System.DateTime GameDate { get; }
    }
}
