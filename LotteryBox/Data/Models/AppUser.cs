/*
 * One sqlite-net row holding the user's identifier string; Id auto-increments.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class AppUser
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public string UserId { get; set; }
    }
}
