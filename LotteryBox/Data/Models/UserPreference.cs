using SQLite;

namespace LotteryBox.Data.Models
{
    public class UserPreference
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        /// <summary>
        /// The constructor sets nothing, so a new preference starts with the jackpot hidden
        /// (false).
        /// </summary>
        [NotNull]
        public bool  IsShowJackpot{ get; set; }

        public UserPreference()
        {

        }

        /// <summary>The game is shown first in the feed</summary>
        public bool IsPinned { get; set; }

        /// <summary>The user's play won the latest draw, and the alert shown about it</summary>
        public bool IsWinner { get; set; }
        public string WinningAlertMessage { get; set; }

    }
}
