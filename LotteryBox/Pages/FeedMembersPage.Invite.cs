using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages
{
    public partial class FeedMembersPage
    {
        /// <summary>Invites the tapped member to the pool, unless the member has been invited before or is in a pool already</summary>
        async void Member_Tapped(object sender, ItemTappedEventArgs e)
        {
            var viewModel = (FeedMembersPageViewModel)BindingContext;
            // Subscribed only for the CanInvite call, so only a FoundMember message sent during it
            // shows this member's alert.
            MessagingCenter.Subscribe<FeedMembersPageViewModel>(this, "FoundMember", _ => DisplayAlert("Invite", $"{((ContactItem)e.Item).Name} has been invited or is a member already", "OK"));
            await viewModel.CanInvite((ContactItem)e.Item);
            MessagingCenter.Unsubscribe<FeedMembersPageViewModel>(this, "FoundMember");
        }
    }
}
