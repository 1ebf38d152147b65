using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Helpers;
using LotteryBox.Models;

namespace LotteryBox.ViewModels.Lottery
{
    /// <summary>The quick pick page's view model: the games to pick for (the current game first chosen), and the lines made</summary>
    public class QuickPickPageViewModel : QuickPickViewModel
    {
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Resets every bag each time the page appears. IsInitialized is set before the first
        /// await, so it is already true while game rules are still loading.
        /// </summary>
        public async void OnAppearing()
        {
            IsInitialized = true;
            QuickPickItemBag = new ObservableRangeCollection<QuickPickItem>();
            BallCollectionBag = new ObservableCollection<Item>();
            OuterWinningBallCollectionBag = new ObservableCollection<WinningLineItem>();
            // The picker offers rule UUIDs, not display names.
            PickerItemBag = (await DataSource.GetGameRules()).Select(r => r.UUID).ToList();
            SelectedDataType = GameInfoManager.CurrentGameInfo?.GameName;
        }
    }
}
