/*
 * A contact as a SQLite row with an auto-incremented integer key. InPool is a nullable bool, so it
 * can be true, false, or left unset.
 */
using SQLite;

namespace LotteryBox.Data.Models
{
    public class Contact
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string AreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public string RowKey { get; set; }
        public bool? InPool { get; set; }
    }
}
