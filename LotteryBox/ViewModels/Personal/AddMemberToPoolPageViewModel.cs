/*
 * Lists the user's contacts for a chosen pool, marks the ones already in that pool, and records
 * pool entries when a contact is added. The constructor stores the pool and starts PrefetchData
 * without awaiting it. PrefetchData loads the contacts and shows an empty-state message when there
 * are none. Otherwise it hands them to CheckForExistingEntries, which fetches the pool's members
 * by UID, sets each contact's InPool flag, and passes the contacts to DisplayContacts.
 * DisplayContacts projects them into ContactItem rows in MembersBag. AddToPool writes two pending
 * PoolMember rows for the pool's fee, one debit and one credit.
 */
using Xamarin.Forms;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;



using LotteryBox.Data;
using LotteryBox.Helpers;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Data.Enums;

namespace LotteryBox.ViewModels
{
    public class AddMemberToPoolPageViewModel : ViewModelBase
    {
        IPoolItemDetail _SelectedPoolItemDetail;
        bool _HasElements;
        string _CollectionCount;
        bool _NoDataFound;
        private string _Message;
        /// <summary>
        /// Initialized at declaration so DisplayContacts can add rows to it without anything first
        /// assigning MembersBag.
        /// </summary>
        private ObservableRangeCollection<ContactItem> _MembersBag = new ObservableRangeCollection<ContactItem>();

        public ObservableRangeCollection<ContactItem> MembersBag { set { _MembersBag = value; OnPropertyChanged(); } }
        public IPoolItemDetail SelectedPoolItemDetail { set { _SelectedPoolItemDetail = value; OnPropertyChanged(nameof(SelectedPoolItemDetail)); } }
        public bool HasElements { set { _HasElements = value; OnPropertyChanged(); } }
        public string CollectionCount { set { _CollectionCount = value; OnPropertyChanged(nameof(CollectionCount)); } }
        public bool NoDataFound { set { _NoDataFound = value; OnPropertyChanged(); } }
        public string Message { set { _Message = value; OnPropertyChanged(); } }

        public AddMemberToPoolPageViewModel(IPoolItemDetail pool)
            : base()
        {
            SelectedPoolItemDetail = pool;
            // Not awaited, so the constructor returns before any contacts are loaded.
            PrefetchData();
        }


        async Task PrefetchData()
        {
            PlatformStore platformStore = await StoreService.GetInstance();

            IEnumerable<Contact> contacts = await platformStore.GetContacts();

            if (!contacts.Any())
            {
                NoDataFound = true;
                HasElements = false;
                Message = "Awww… You don't have any contact in your book yet. Tap the blue + icon to add your members";
                return;
            }

            // CheckForExistingEntries is async void and is not awaited, so NoDataFound and
            // HasElements below switch before the member rows are added.
            CheckForExistingEntries(contacts);

            NoDataFound = false;
            HasElements = true;
        }


        private async void CheckForExistingEntries(IEnumerable<Contact> contacts)
        {

            PlatformStore platformStore = await StoreService.GetInstance();

            IEnumerable<PoolMember> members = await platformStore.GetPoolMembers(_SelectedPoolItemDetail.UID);

            foreach (var item in contacts)
            {
                // A contact counts as in the pool when any member row of this pool carries its Id.
                // For example, member rows with ContactIds 3 and 7 mark contact 7 true and contact
                // 5 false.
                item.InPool = (members.Any(m => m.ContactId == item.Id));
            }

            DisplayContacts(contacts);
        }

        void DisplayContacts(IEnumerable<Contact> data)
        {
            // Deferred LINQ projection; it runs when AddRange enumerates it.
            var viewCache = from c in data
                            select new ContactItem
                            {
                                Id = c.Id,
                                Address = c.Address,
                                Email = c.Email,
                                FullName = c.FirstName + " " + c.LastName,
                                InPool = c.InPool == null ? false : (bool)c.InPool,
                                Phone = (c.AreaCode == null ? string.Empty : c.AreaCode) + c.PhoneNumber
                            };

            _MembersBag.AddRange(viewCache);
        }

        /// <summary>
        /// This asynchronus method add member to a pool.
        /// </summary>
        internal async Task AddToPool(ContactItem item)
        {
            PlatformStore platformStore = await StoreService.GetInstance();

            // The debit row ties the fee to the selected contact. The credit row that follows has
            // no contact. Both rows are Pending and use the same fee and pool Id.
            int debits = await platformStore.AddPoolMember(new PoolMember
            {
                Amount = _SelectedPoolItemDetail.Fee,
                ContactId = item.Id,
                CreatedAt = DateTime.Now,
                PoolId = _SelectedPoolItemDetail.Id,
                Status = TransactionStatus.Pending.ToString(),
                Type = TransactionType.Debit.ToString()
            });

            int credits = await platformStore.AddPoolMember(new PoolMember
            {
                Amount = _SelectedPoolItemDetail.Fee,
                ContactId = null,
                CreatedAt = DateTime.Now,
                PoolId = _SelectedPoolItemDetail.Id,
                Status = TransactionStatus.Pending.ToString(),
                Type = TransactionType.Credit.ToString()
            });


        }
    }
}
