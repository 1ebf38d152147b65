using LotteryBox.Helpers;
using LotteryBox.Models;

namespace LotteryBox.ViewModels.Primary_Game
{
    /// <summary>
    /// The primary game page: the member's pools, refreshed when a pool is picked on the pools page
    /// </summary>
    public class SelectPrimaryGamePageViewModel : ViewModelBase
    {
        public ObservableRangeCollection<PoolItemDetail> MemberPools { get; } = new ObservableRangeCollection<PoolItemDetail>();

        public async void GetMemberPools()
        {
            MemberPools.ReplaceRange(await App.Database.GetPoolItemDetails());
        }
    }
}
