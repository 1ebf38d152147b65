/*
 * One sqlite-net preference row: PreferenceType holds an AppPreferenceType cast to int, and
 * IsActive marks whether it applies.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class AppPreference
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [NotNull]
        public int PreferenceType { get; set; }

        [NotNull]
        public int PreferenceValue { get; set; }

        [NotNull]
        public bool IsActive { get; set; }
    }
}
