/*
 * One sqlite-net row for a choosable theme; IsExclusive decides which preference type it gets.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class AvailableTheme
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public string Name { get; set; }

        [NotNull]
        public bool IsExclusive { get; set; }
    }
}
