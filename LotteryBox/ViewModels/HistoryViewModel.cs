/*
 * Prepares lottery history for display. It marks the item that closes each date or game group,
 * keeps per-game line totals on the shared game list in App, and reads per-game history limits and
 * keep-history switches from stored purchases. Most state arrives through write-only properties
 * after construction. The date-label pass reads _HistoryLineItemBag without a null check, so it
 * must be assigned first. The two purchase lookups fetch every stored purchase and pick the one
 * whose GameType equals the item's GameTypeId.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels {
    public class HistoryViewModel : ViewModelBase, IHistoryViewModel {

        /// <summary>
        /// The constructor fills _Navigation, while the Navigation property writes the separate
        /// _navigation field.
        /// </summary>
        Xamarin.Forms.INavigation _Navigation;
        ObservableCollection<Item> _BallCollectionBag;
        ObservableRangeCollection<HistoryItem> _HistoryLineItemBag;
        WinningLineItem _CurrentLineItem;
        INavigation _navigation;

        int _Counter;
        string _HistoryCount;
        IGameItemDetail _SelectedGameItemDetail;

        bool _CanShowCardView;

        bool _NoDataFound;

        string _Message;

        ObservableRangeCollection<SettingsItem> _GamesBag;

        IiOSSound _iOSSoundPlayer;

        public INavigation Navigation { set => _navigation = value; }
        public ObservableRangeCollection<SettingsItem> GamesBag { set => _GamesBag = value; }
        public bool CanShowCardView { set => _CanShowCardView = value; }
        public ObservableCollection<Item> BallCollectionBag { set => _BallCollectionBag = value; }
        public WinningLineItem CurrentLineItem { set => _CurrentLineItem = value; }

        public int Counter { set => _Counter = value; }

        public string HistoryCount { set => _HistoryCount = value; }

        public bool NoDataFound { set => _NoDataFound = value; }

        public string Message { set => _Message = value; }

        public IGameItemDetail SelectedGameItemDetail { set => _SelectedGameItemDetail = value; }
        public ObservableRangeCollection<HistoryItem> HistoryLineItemBag { set => _HistoryLineItemBag = value; }

        public IiOSSound SoundPlayer { set => _iOSSoundPlayer = value; }

        public HistoryViewModel(INavigation navigation) {
            _Navigation = navigation;
        }

        /// <summary>
        /// Walks adjacent pairs and flags the item that ends a group. The last item has no
        /// successor and is never flagged here. Flags are only ever set, not cleared.
        /// </summary>
        async Task UpdateHistoryItemsWithDateLabels() {

             //Database/DAL
             PlatformStore database = DependencyService.Get<PlatformStore>();

            for(int i = 0; i < _HistoryLineItemBag.Count; i++) {

                if(i+1 < _HistoryLineItemBag.Count) {
                    // A select-numbers item ends its date when the next item's Date differs. For a
                    // next item of another type, the as-cast yields null.
                    if(_HistoryLineItemBag[i].HistoryItemType == (int)Cells.SelectNumbers &&
                        ((SelectNumbersHistoryItem)_HistoryLineItemBag[i]).Date != (_HistoryLineItemBag[i+1] as SelectNumbersHistoryItem)?.Date) 
                        ((SelectNumbersHistoryItem)_HistoryLineItemBag[i]).isLastItemOfTheDate = true;

                    // A winning-numbers item ends its group when the next item's game name
                    // differs. The later checks run only when the names match, so they flag month
                    // changes within one Mega Millions or Powerball run. Example: two adjacent
                    // Powerball items with different MonthOfDraw values get the first one flagged.
                    if(_HistoryLineItemBag[i].HistoryItemType == (int)Cells.WinningNumbers && 
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).SelectedGameInfo.GameTypeName !=
                        (_HistoryLineItemBag[i+1] as WinningHistoryLineItem)?.SelectedGameInfo.GameTypeName)
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).isLastItemOfTheGame = true;
                    else if(_HistoryLineItemBag[i].HistoryItemType == (int)Cells.WinningNumbers &&
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i+1]).SelectedGameInfo.GameTypeName == Constants.cMegaMillionsName &&
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).MonthOfDraw !=
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i+1]).MonthOfDraw)
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).isLastItemOfTheGame = true;
                    else if(_HistoryLineItemBag[i].HistoryItemType == (int)Cells.WinningNumbers &&
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i+1]).SelectedGameInfo.GameTypeName == Constants.cPowerballName &&
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).MonthOfDraw != ((WinningHistoryLineItem)_HistoryLineItemBag[i+1]).MonthOfDraw)
                        ((WinningHistoryLineItem)_HistoryLineItemBag[i]).isLastItemOfTheGame = true;
                }
            }



        }

        /// <summary>
        /// Recomputes per-game totals on App.cGoogleCloudGenericGames from the history bag. A
        /// missing bag, or one not above Constants.cBlank in size, leaves them untouched. Games in
        /// NumbersOnly mode are skipped.
        /// </summary>
        void UpdateCollectionCount() {

            if (_HistoryLineItemBag != null && _HistoryLineItemBag.Count > Constants.cBlank) {

                // Duplicates are dropped by HistoryItem's own equality. Counter therefore counts
                // distinct items, while TotalLines counts every matching item.
                List<HistoryItem> _Set = new HashSet<HistoryItem>(_HistoryLineItemBag).ToList();

                foreach (GameInfo gameInfo in App.cGoogleCloudGenericGames) {
                    int setCount = _Set.Where(u => u.SelectedGameInfo != null && u.SelectedGameInfo.GameTypeName == gameInfo.GameTypeName && u.SelectedGameInfo.GameMode == gameInfo.GameMode).Count();
                    int LineItemCount = _HistoryLineItemBag.Where(u => u.SelectedGameInfo != null && u.SelectedGameInfo.GameTypeName == gameInfo.GameTypeName && u.SelectedGameInfo.GameMode == gameInfo.GameMode).Count();

                    if (gameInfo.GameMode != (int)GameMode.NumbersOnly) {// LINE ITEM ... NOT FOR WIN LOSS
                        // A game with no matching history gets both TotalLines and Counter set to
                        // Constants.cBlank.
                        if (setCount > Constants.cBlank) {
                            gameInfo.TotalLines = _HistoryLineItemBag.Where(u => u.SelectedGameInfo != null && u.SelectedGameInfo.GameTypeName == gameInfo.GameTypeName && u.SelectedGameInfo.GameMode == gameInfo.GameMode).Count();
                            gameInfo.Counter = setCount;
                        }
                        else {
                            gameInfo.TotalLines = Constants.cBlank;
                            gameInfo.Counter = Constants.cBlank;
                        }
                    }
                }

                // Each call removes at most one game from the shared list: the first
                // BothNumbersAndLine game whose totals both equal Constants.cBlank.
                if (App.cGoogleCloudGenericGames.Where(u => u.GameMode == (int)GameMode.BothNumbersAndLine && u.TotalLines == Constants.cBlank && u.Counter == Constants.cBlank).FirstOrDefault() != null) {
                    List<GameInfo> tempBag = App.cGoogleCloudGenericGames.Where(u => u.GameMode == (int)GameMode.BothNumbersAndLine && u.TotalLines == Constants.cBlank && u.Counter == Constants.cBlank).ToList();
                    App.cGoogleCloudGenericGames.Remove(tempBag.FirstOrDefault());
                }


            }
        }


        /// <summary>
        /// Copies the matching purchase's history limit for the item's game mode into
        /// item.SelectedGameInfo.Limit. The return value is always 0, so callers see the result
        /// through the item. If there are no purchases, no match, or an unlisted mode, Limit is
        /// left as is.
        /// </summary>
        async Task<int> UpdateHistoryLimit(HistoryItem item) {

             PlatformStore database = DependencyService.Get<PlatformStore>();

               // The purchase query runs on the thread pool, and its list is read only after the
               // await completes.
               Task<List<Purchase>> task =   Task.Run(async () => await database.GetAllPurchaseAsync());
               task.ConfigureAwait(false);
               await task;
               List<Purchase> tempItem = task.Result;
                

                if (tempItem != null) {

                    Purchase purchase = tempItem.Where(x => x.GameType == item.SelectedGameInfo.GameTypeId).FirstOrDefault();

                    if (purchase != null) {
                        switch ((GameMode)item.SelectedGameInfo.GameMode) {
                            case GameMode.BothNumbersAndLine:
                            item.SelectedGameInfo.Limit = purchase.BothNumbersLinesHistoryLimit;
                            break;

                            case GameMode.NumbersOnly:
                            item.SelectedGameInfo.Limit = purchase.NumbersOnlyHistoryLimit;
                            break;

                            case GameMode.WinLossOnly:
                            item.SelectedGameInfo.Limit = purchase.WinLossHistoryLimit;
                            break;
                        }
                    }

                }

               return 0;



        }

        /// <summary>
        /// Reports the keep-history switch for the item's game mode as 1 for on and 0 for off. It
        /// also returns 0 when no purchases come back, none matches the game, or the mode is none
        /// of the three listed.
        /// </summary>
        async Task<int> CheckIfItemKeepHistoryIsActive(HistoryItem item) {

            PlatformStore database = DependencyService.Get<PlatformStore>();


            Task<List<Purchase>> task =     Task.Run(async () => await database.GetAllPurchaseAsync());
                task.ConfigureAwait(false);
                await task;
                List<Purchase> tempItem = task.Result;

                if (tempItem != null) {


                    Purchase purchase = tempItem.Where(x => x.GameType == item.SelectedGameInfo.GameTypeId).FirstOrDefault();

                    if (purchase != null) {
                        switch ((GameMode)item.SelectedGameInfo.GameMode) {
                            case GameMode.BothNumbersAndLine:
                            return (bool)purchase.IsKeepBothNumbersLinesHistoryActive ? 1 : 0;

                            case GameMode.NumbersOnly:
                            return (bool)purchase.IsKeepNumbersOnlyHistoryActive ? 1 : 0;

                            case GameMode.WinLossOnly:
                            return (bool)purchase.IsKeepWinLossHistoryActive ? 1 : 0;
                        }
                    }

                }

                return 0;

            
        }

    }
}
