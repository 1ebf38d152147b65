/*
 * A user's named collection as a SQLite row. Name and GameType are required, and the key is
 * auto-incremented.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class CustomCollection
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string Name { get; set; }
        [NotNull]
        public int GameType { get; set; }
        public string GameName { get; set; }
    }
}
