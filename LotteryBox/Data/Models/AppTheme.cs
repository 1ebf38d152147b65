/*
 * One sqlite-net row naming a theme; Id is assigned on insert.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class AppTheme
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public string Theme { get; set; }
    }
}
