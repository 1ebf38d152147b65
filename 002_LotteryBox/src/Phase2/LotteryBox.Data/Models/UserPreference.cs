using SQLite;

namespace LotteryBox.Data.Models
{
    public class UserPreference
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public bool  IsShowJackpot{ get; set; }

        public UserPreference()
        {

        }
    }
}
