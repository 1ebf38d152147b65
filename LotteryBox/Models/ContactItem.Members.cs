using System.Linq;
using LotteryBox.Data.Models;

namespace LotteryBox.Models
{
    /// <summary>
    /// A member as the member pages, the pool's member lists and the invites read it; stored as a Contact
    /// </summary>
    public partial class ContactItem
    {
        public int idMember => Id;

        public int ID { get => Id; set => Id = value; }

        public string FullName { get => Name; set => Name = value; }

        public string Address { get; set; }

        public bool InPool { get; set; }

        public int Index { get; set; }

        public string Twitter { get; set; }

        public string Snapchat { get; set; }

        /// <summary>The member's key, as invites and pool records refer to it</summary>
        public string RowKey { get; set; }

        /// <summary>The key of the member's own store (the member's partner table)</summary>
        public string PartitionKey { get; set; }

        public string Photo { get; set; }

        public bool IsBusy { get; set; }

        public bool IsEnabled { get; set; } = true;

        /// <summary>The first rule the member breaks (Validate), null when it holds</summary>
        public string ValidationError
        {
            get
            {
                // Runs Validate on every read, so the message follows the member's current values.
                Validate();
                // Only the first message is shown, whatever its property.
                return Errors.Values.SelectMany(m => m).FirstOrDefault()?.Message;
            }
        }

        public static ContactItem From(Contact contact, int index = 0) => new ContactItem
        {
            Id = contact.Id,
            Index = index,
            Name = (contact.FirstName + " " + contact.LastName).Trim(),
            Email = contact.Email,
            Phone = (contact.AreaCode ?? string.Empty) + contact.PhoneNumber,
            Address = contact.Address,
            RowKey = contact.RowKey,
            PartitionKey = contact.RowKey,
            InPool = contact.InPool ?? false,
            IsActive = true
        };

        /// <summary>The member as the store keeps it (the reverse of From)</summary>
        public Contact ConvertFrom(ContactItem item)
        {
            // Reads item, not this instance; a null name becomes an empty first name.
            var name = (item.Name ?? string.Empty).Trim();
            var space = name.IndexOf(' ');
            return new Contact
            {
                Id = item.Id,
                FirstName = space < 0 ? name : name.Substring(0, space),
                LastName = space < 0 ? string.Empty : name.Substring(space + 1).Trim(),
                Email = item.Email,
                PhoneNumber = item.Phone,
                Address = item.Address,
                RowKey = item.RowKey,
                InPool = item.InPool
            };
        }
    }
}
