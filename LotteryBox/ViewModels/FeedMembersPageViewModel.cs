/*
 * Builds the member list for a selected pool and sends invites to contacts. GetMembersAsync fills
 * MembersBag through LoadMemberBagAsync, which looks up each pool contact's full member record.
 * CanInvite first calls IsPartnerMember to check three stores for an existing invite or
 * membership, and only then saves a new invite and publishes it. Every query goes through the
 * platform store, built with where-clause strings whose values pass through Escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FormsToolkit;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Pages;
using LotteryBox.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

using AppInstance = LotteryBox.App;
namespace LotteryBox.ViewModels
{
	public class FeedMembersPageViewModel : ViewModelBase
	{
		IPoolItemDetail _SelectedPoolItemDetail;

		string _CollectionCount;
		bool _NoDataFound;
		string _Message;
		/// <summary>
		/// Exposed to the page as MembersBag; GetMembersAsync clears and refills it rather than
		/// replacing the instance.
		/// </summary>
		ObservableRangeCollection<ContactItem> _MembersBag = new ObservableRangeCollection<ContactItem>();

		public ObservableRangeCollection<ContactItem> MembersBag { get => _MembersBag; set => _MembersBag = value; }

		public IPoolItemDetail SelectedPoolItemDetail { get => _SelectedPoolItemDetail; set => _SelectedPoolItemDetail = value; }
		/// <summary>
		/// These setters assign the field directly and raise no change notification here.
		/// </summary>
		public string CollectionCount { get => _CollectionCount; set => _CollectionCount = value; }
		public bool NoDataFound { get => _NoDataFound; set => _NoDataFound = value; }
		public string Message { get => _Message; set => _Message = value; }

		public FeedMembersPageViewModel()
		{
			
		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its quoted where-clause literal, e.g.
		/// O'Neil becomes O''Neil; null passes through as null.
		/// </summary>
		static string Escape(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Requires SelectedPoolItemDetail to be set. Runs one awaited member lookup per contact,
		/// one after another, matching PartnerKey to the contact's RowKey.
		/// </summary>
		public async Task<List<ContactItem>> LoadMemberBagAsync()
		{
			var store = await AppInstance.Database.PlatformStoreAsync();
			var data = await store.GetMembersAsync(SelectedPoolItemDetail.Locator);
			List<ContactItem> contactItems = new List<ContactItem>();
			foreach (Contact contact in data)
			{
				string whereClause = String.Format("PartnerKey = '{0}'", Escape(contact.RowKey));
				var member = await store.GetMemberAsync(whereClause);
				// Copies the stored member's fields into a new ContactItem for the list.
				ContactItem memberItem = new ContactItem();
				memberItem.Index = member.Index;
				memberItem.Name = member.Name;
				memberItem.Twitter = member.Twitter;
				memberItem.Snapchat = member.Snapchat;
				memberItem.Phone = member.Phone;
				memberItem.Email = member.Email;
				memberItem.RowKey = member.RowKey;
				memberItem.PartitionKey = member.PartitionKey;
				memberItem.Photo = member.Photo;
				contactItems.Add(memberItem);
			}
			return contactItems;
		}

		/// <summary>
		/// Marks the item busy and disabled during the checks, then restores both flags on either
		/// path.
		/// </summary>
		public async Task CanInvite(ContactItem item)
		{
			item.IsBusy = true;
			item.IsEnabled = false;
			var isMember = await IsPartnerMember(item);
			if (isMember == false)
			{
                // Get the member's record.
                var store = await AppInstance.Database.PlatformStoreAsync();
				var member = await store.GetMemberAsync(item.RowKey);

                // Create an invite and save it to the database.
                var invite = new Invite();
				// The same GUID is the saved invite's RowKey and the key handed to the publisher,
				// which ties the notification to the record.
				var key = Guid.NewGuid().ToString();
				invite.RowKey = key;
				invite.SenderKey = LotteryBox.Settings.AppSettings.ProfileKey;
				invite.RecipientKey = member.RowKey;
				invite.PoolKey = SelectedPoolItemDetail.Locator;
				invite.InviteStatus = InviteStatus.Pending.ToString();
				await store.SaveInviteAsync(invite);

                // Create a publisher to publish the invite.
                var publisher = new Publisher();
				int count = await publisher.InvitationAsync(member.PartitionKey, key);
				// A count above zero from the publisher picks the success toast; zero or less
				// picks the not-sent toast.
				if (count > 0)
					Toast.Make(AppResources.MessageSuccess, ToastLength.Long);
				else
					Toast.Make(AppResources.MessageInviteNotSent, ToastLength.Long);
			}
			else
				MessagingCenter.Send(this, "FoundMember");
			item.IsBusy = false;
			item.IsEnabled = true;
		}

		/// <summary>
		/// Tries three lookups in order and returns true at the first hit: an invite in the local
		/// invites table, a pool member row, then an invite in the partner's table.
		/// </summary>
		public async Task<bool> IsPartnerMember(ContactItem item)
		{
            // Check in the invite database to see if the member has been invited before.
            var store = await AppInstance.Database.PlatformStoreAsync();
			string whereClause = String.Format("RecipientKey = '{0}'", Escape(item.RowKey));
			var invites = await store.GetInvitesAsync(whereClause);
			if(invites.Count() > 0)
				return true;

            // Check in the pool members database to see if the member is belong to the pool.
            whereClause = String.Format("RowKey = '{0}'", Escape(item.RowKey));
			var members = await store.GetPoolMembersAsync(whereClause);
			if (members.Count() > 0)
				return true;

            // Fetch the invite from the partner's table to see if there is any invite has been sent to the pool.
            whereClause = String.Format("RecipientKey = '{0}'", Escape(item.RowKey));
			var partnerInvites = await store.GetPartnerInvitesAsync(item.PartitionKey, whereClause);
			// Unlike the two checks above, this one tests only for a non-null result, not its
			// count.
			if (partnerInvites != null)
				return true;

			return false;
		}

		public async Task GetMembersAsync()
		{
            // Return if already loading.
            if (IsBusy) return;

			IsBusy = true;

			try
			{
				MembersBag.Clear();

				var latestContacts = await LoadMemberBagAsync();

				MembersBag.AddRange(latestContacts);

				// With 3 contacts this gives "3 Members".
				CollectionCount = String.Format("{0} {1}", latestContacts.Count, "Members");
				NoDataFound = latestContacts.Count == 0;

				// Message is set to the no-records text whatever the count; NoDataFound decides
				// the empty state.
				Message = AppResources.MessageNoRecords;
			}
			finally
			{
				IsBusy = false;
			}
		}
	}
}
