using SQLite;

namespace LotteryBox.Data.Models
{
    public class Notification
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string ContainerName { get; set; }
        [NotNull]
        public int ContainerType { get; set; }
        [NotNull]
        public bool IsNotify { get; set; }
        [NotNull]
        public int GameType { get; set; }
    }
}
