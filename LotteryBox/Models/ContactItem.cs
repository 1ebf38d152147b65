/*
 * Holds one pool contact for the add-person screen. Clear resets it to Id -1 with empty text and
 * every flag false, and Validate adds errors for a missing name or a malformed email.
 */
using LotteryBox.Validation;

namespace LotteryBox.Models
{
    /// <summary>
    /// ContactItem - used with [ADD PERSON SCREEN] and Pool Tracking Contacts Database [ContactDatabase.cs]
    /// </summary>
    public partial class ContactItem : ValidatableBase, IContactItemDetail
    {
        int _Id;
        string _Name;
        string _Email;
        string _Phone;
        bool _IsActive;
        bool _IsDeleted;
        bool _IsPoolMaster;

        public ContactItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public bool IsActive { get => _IsActive; set => _IsActive = value; }
        public bool IsDeleted { get => _IsDeleted; set => _IsDeleted = value; }
        public bool IsPoolMaster { get => _IsPoolMaster; set => _IsPoolMaster = value; }

        public string Name { get => _Name; set => _Name = value; }
        public string Email { get => _Email; set => _Email = value; }
        public string Phone { get => _Phone; set => _Phone = value; }

        /// <summary>
        /// Clears all fields in current screen.
        /// </summary>
        public void Clear()
        {
            Id = -1;
            Name = string.Empty;
            Email = string.Empty;
            Phone = string.Empty;

            IsPoolMaster = false;
            IsActive = false;
            IsDeleted = false;
        }

        /// <summary>
        /// Runs the base checks first, then adds this item's own.
        /// </summary>
        public override void Validate(GameRule gameRule = null)
        {
            base.Validate(gameRule);
            // A name of only spaces counts as missing.
            AddError(string.IsNullOrWhiteSpace(Name) ? "Member name is required" : null);
            AddError(!string.IsNullOrWhiteSpace(Email) && !System.Text.RegularExpressions.Regex.IsMatch(Email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? Resources.AppResources.SendEmail : null);
        }
    }
}
