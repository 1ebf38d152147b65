namespace LotteryBox.Data
{
    /// <summary>
    /// Platform access to the SQLite file: each head says where the database lives
    /// </summary>
    public interface ISQLite
    {
        /// <summary>
        /// The path the store opens; each platform head supplies its own.
        /// </summary>
        string GetDatabasePath();
    }
}
