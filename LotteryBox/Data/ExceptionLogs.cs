using SQLite;

namespace LotteryBox.Data
{
    /// <summary>An error the app met, kept in the store</summary>
    public class ExceptionLogs
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Kept as text, in whatever form the writer gives.
        /// </summary>
        public string Timestamp { get; set; }
    }
}
