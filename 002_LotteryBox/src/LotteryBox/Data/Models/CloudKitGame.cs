using SQLite;

namespace LotteryBox.Data.Models
{
    public class CloudKitGame
    {
        [PrimaryKey]
        public int GameType { get; set; }
    }
}
