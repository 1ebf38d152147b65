/*
 * A SQLite row pairing a record name with a subscription id. Both columns are NOT NULL.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class RecordSubscription
    {

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public string RecordName { get; set; }
        [NotNull]
        public string SbscriptionId { get; set; }
        public RecordSubscription()
        {

        }
    }
}
