/*
 * Stores one ball number as a sqlite-net row, tagged with a number type and a custom collection
 * id.
 */
using SQLite;
namespace LotteryBox.Data.Models
{
    public class Number
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        [NotNull]
        public int BallNumber { get; set; }
        [NotNull]
        public int BallNumberType { get; set; }
        [NotNull]
        public int CustomCollectionID { get; set; }
    }
}
