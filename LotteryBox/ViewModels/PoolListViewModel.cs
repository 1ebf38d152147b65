/*
 * Backs a page that lists saved lottery pools and routes each row's edit, check and delete actions
 * to the right screens for its game type, either historic or simulation. The constructor records
 * navigation, theme, the active-pools flag and the game filter, then wires three commands that
 * each accept a PoolItemDetail. Each handler first stores the row in SelectedPoolItemDetail, so
 * later steps read the row through that field. Delete asks for confirmation, shows a loading
 * popup, removes the pool's dependent database records and then the pool record, drops the row
 * from PoolBag, and opens a create page once the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Views.Pages;
using LotteryBox.Views.Popups;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public partial class PoolListViewModel : ViewModelBase
    {
        /// <summary>
        /// Written by every command handler before it navigates or deletes, and read back through
        /// this field for the rest of that handler.
        /// </summary>
        PoolItemDetail _SelectedPoolItemDetail;
        /// <summary>
        /// Used for the edit and check modal pushes; Delete goes through
        /// App.Current.MainPage.Navigation instead.
        /// </summary>
        INavigation _Navigation;

        bool _HasElements;
        string _CollectionCount;
        string _GameName;
        /// <summary>
        /// Starts as an empty collection from the constructor.
        /// </summary>
        ObservableRangeCollection<SettingsItem> _GamesBag;
        GameInfo _GameInformation;
        GameRule _GameRule;

        /// <summary>
        /// These three lowercase fields are never assigned here; the public get-only properties
        /// below hold the commands.
        /// </summary>
        ICommand editCommand;
        ICommand checkCommand;
        ICommand deleteCommand;

        public string OrganicDrawTitle
        {
            set { SetProperty(ref _OrganicDrawTitle, value); }
        } string _OrganicDrawTitle;

        public string SimulatedDrawTitle
        {
            set { SetProperty(ref _SimulatedDrawTitle, value); }
        } string _SimulatedDrawTitle;

        public ObservableRangeCollection<SettingsItem> GamesBag
        {
            set { SetProperty(ref _GamesBag, value); }
        }

        /// <summary>
        /// Rows shown in the list; Delete removes a row from it by reference and uses its count to
        /// decide whether to open a create page.
        /// </summary>
        public ObservableRangeCollection<PoolItemDetail> PoolBag
        {
            set { SetProperty(ref _PoolBag, value); }
        } ObservableRangeCollection<PoolItemDetail> _PoolBag;

        public string CurrentTheme
        {
            set { SetProperty(ref _CurrentTheme, value); }
        } string _CurrentTheme;

        /// <summary>
        /// Taken from the constructor's activePools argument.
        /// </summary>
        public bool ActivePools
        {
            set { SetProperty(ref _ActivePools, value); }
        } bool _ActivePools;

        /// <summary>
        /// Defaults to GameType.None when the caller passes no game type.
        /// </summary>
        public GameType SelectedGameType
        {
            set { SetProperty(ref _SelectedGameType, value); }
        } GameType _SelectedGameType;

        /// <summary>
        /// Holds the row the last edit, check or delete command acted on.
        /// </summary>
        public PoolItemDetail SelectedPoolItemDetail
        {
            set { SetProperty(ref _SelectedPoolItemDetail, value); }
        }

        public bool HasElements
        {
            set { SetProperty(ref _HasElements, value); }
        }

        public string CollectionCount
        {
            set { SetProperty(ref _CollectionCount, value); }
        }

        public string GameName
        {
            set { SetProperty(ref _GameName, value); }
        }

        public GameInfo GameInformation
        {
            set { SetProperty(ref _GameInformation, value); }
        }

        public GameRule GameRule
        {
            set { SetProperty(ref _GameRule, value); }
        }

        /// <summary>
        /// Each command ignores a parameter that is not a PoolItemDetail, so a null or wrongly
        /// bound parameter does nothing.
        /// </summary>
        public ICommand EditCommand { get; }
        public ICommand CheckCommand { get; }
        public ICommand DeleteCommand { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PoolListViewModel(INavigation Navigation, bool activePools,  GameType gameType = GameType.None, string gameName = null)
        {
            // Set on the field directly, so SetProperty is not called for it, unlike ActivePools,
            // CurrentTheme and SelectedGameType below.
            _GameName = gameName;
            _Navigation = Navigation;
            _GamesBag = new ObservableRangeCollection<SettingsItem>();
            ActivePools = activePools;
            // Reads ThemeManager once at construction; a theme change afterwards does not update
            // this value unless it is set again.
            CurrentTheme = ThemeManager.CurrentTheme;
            SelectedGameType = gameType;

            EditCommand = new Command(
                (locObj) =>
                {
                    if (locObj is PoolItemDetail r)
                        Edit(r);
                });

            CheckCommand = new Command(
                (locObj) =>
                {
                    if (locObj is PoolItemDetail r)
                        Check(r);
                });

            DeleteCommand = new Command(
                (locObj) =>
                {
                    if (locObj is PoolItemDetail r)
                        Delete(r);
                });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void Edit(PoolItemDetail r)
        {
            // Only Historic and Simulation rows open an editor; any other type, including None,
            // falls through with no analytics event and no navigation.
            switch (r.Type)
            {
                case GameType.Historic:
                    // The analytics call is awaited before navigating, so the editor opens only
                    // after it completes.
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToEdit, EventKeysConstants.Pools);
                    SelectedPoolItemDetail = r;
                    // Opens the historic pool editor in edit mode as a modal inside a
                    // NavigationPage, with its bar coloured from the app's Background resource.
                    await _Navigation.PushModalAsync(new NavigationPage(new CreateHistoricalPoolPage(PageType.Edit, _SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                    break;
                case GameType.Simulation:
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToEdit, EventKeysConstants.Pools);
                    SelectedPoolItemDetail = r;
                    await _Navigation.PushModalAsync(new NavigationPage(new CreateSimulated5090Page(PageType.Edit, _SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void Check(PoolItemDetail r)
        {
            // Unlike Edit and Delete, the row is stored before the type switch, so even a row of
            // another type becomes the selection.
            SelectedPoolItemDetail = r;
            switch (r.Type)
            {
                case GameType.Historic:
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToCheck, EventKeysConstants.Pools);
                    // Results are shown only when the pool is marked checked and its historic data
                    // is present; a checked pool with null HistoricInformation still gets the
                    // report popup.
                    if(_SelectedPoolItemDetail.HasBeenChecked && _SelectedPoolItemDetail.HistoricInformation != null)
                    {
                        await _Navigation.PushModalAsync(new NavigationPage(new HistoricResultsPage(_SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                    } else
                    {
                        // The popup is pushed with animation turned off, passing false as the
                        // second argument.
                        await _Navigation.PushModalAsync(new NavigationPage(new ReportPopup(_SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] }, false);
                    }
                    break;
                case GameType.Simulation:
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToCheck, EventKeysConstants.Pools);
                    // Same rule as the historic case, but tested against SimulationInformation.
                    if (_SelectedPoolItemDetail.HasBeenChecked && _SelectedPoolItemDetail.SimulationInformation != null)
                    {
                        await _Navigation.PushModalAsync(new NavigationPage(new Simulated5090ResultPage(_SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                    }
                    else
                    {
                        await _Navigation.PushModalAsync(new NavigationPage(new ReportPopup(_SelectedPoolItemDetail)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] }, false);
                    }
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void Delete(PoolItemDetail r)
        {
            switch (r.Type)
            {
                case GameType.Historic:
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToDelete, EventKeysConstants.Pools);
                    SelectedPoolItemDetail = r;
                    // The dialog title is the pool's name; a cancel answer leaves the database and
                    // the list untouched.
                    if (await App.Current.MainPage.DisplayAlert(_SelectedPoolItemDetail.PoolDTO.Name, UIText.PoolsDeleteWarning, UIText.DeleteButton, UIText.CancelButton))
                    {
                        // A loading popup covers the screen during the awaited database work and
                        // is popped once the row is removed.
                        await App.Current.MainPage.Navigation.PushModalAsync(new LoadingPopup());

                        var database = await App.GetDatabase();

                        // Each table is loaded whole and then filtered in memory by the pool's
                        // PoolId.
                        var poolHistoryList = await database.GetHistory();
                        var poolValidationList = await database.GetValidateReport();
                        var poolPrizeList = await database.GetWinners();
                        var poolHistoricPrizeList = await database.GetWinnersHistory();

                        // ToList copies the matches first, so the later deletions do not change
                        // the lists being iterated.
                        var currentPoolHistoryList = poolHistoryList.Where(h => h.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();
                        var currentPoolValidationList = poolValidationList.Where(v => v.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();
                        var currentPoolPrizeList = poolPrizeList.Where(w => w.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();
                        var currentPoolHistoricPrizeList = poolHistoricPrizeList.Where(w => w.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();

                        // Child rows are deleted one at a time, each awaited, in the order
                        // history, validation, winners, winners history.
                        foreach (var item in currentPoolHistoryList)
                        {
                            await database.DeleteHistoryAsync(item);
                        }

                        foreach(var item in currentPoolValidationList)
                        {
                            await database.DeleteValidateAsync(item);
                        }

                        foreach (var item in currentPoolPrizeList)
                        {
                            await database.DeleteWinnerAsync(item);
                        }

                        foreach (var item in currentPoolHistoricPrizeList)
                        {
                            await database.DeleteWinnersHistoryAsync(item);
                        }

                        // GetPoolDTO takes no pool id; its result is what DeletePoolDTOAsync is
                        // given at the end of this branch.
                        var pools = await database.GetPoolDTO();
                        // The linked records are looked up by the ids stored on the pool, and a
                        // null result means that record is skipped.
                        var bonifications = await database.GetPoolBonification(_SelectedPoolItemDetail.PoolDTO.BonificationId);
                        var refunds = await database.GetPoolRefund(_SelectedPoolItemDetail.PoolDTO.RefundId);
                        var retirements = await database.GetPoolRetirement(_SelectedPoolItemDetail.PoolDTO.RetirementId);
                        var dates = await database.GetPoolDates(_SelectedPoolItemDetail.PoolDTO.DatesId);
                        var results = await database.GetPoolPrizes(_SelectedPoolItemDetail.PoolDTO.ResultId);

                        // Each deleted bonification, refund or retirement record is followed by a
                        // call to the matching GenerateDefault method with the same database.
                        if (bonifications != null)
                        {
                            await database.DeleteBonificationAsync(bonifications);
                            await GenerateDefaultPoolBonification(database);
                        }
                        if (refunds != null)
                        {
                            await database.DeleteRefundAsync(refunds);
                            await GenerateDefaultPoolRefund(database);
                        }
                        if (retirements != null)
                        {
                            await database.DeleteRetirementAsync(retirements);
                            await GenerateDefaultPoolRetirement(database);
                        }
                        // Dates and results are only deleted, with no default generated
                        // afterwards.
                        if (dates != null)
                            await database.DeleteDatesAsync(dates);
                        if (results != null)
                            await database.DeleteResultsAsync(results);

                        // Runs after the linked records, so the pool's ids are still readable for
                        // the lookups above.
                        await database.DeletePoolDTOAsync(pools);

                        await AnalyticsService.Current.CheckEvent(EventKeysConstants.DeletePool, EventKeysConstants.Pools);

                        // Removes the row by reference, so the list updates without reloading from
                        // the database.
                        _PoolBag.Remove(_SelectedPoolItemDetail);

                        // Popped before any create page is pushed, so this pop removes the loading
                        // popup rather than the new page.
                        await App.Current.MainPage.Navigation.PopModalAsync();

                        // With no pools left, the historic create page opens in create mode.
                        if (_PoolBag.Count == 0)
                        {
                            await App.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new CreateHistoricalPoolPage(PageType.Create)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                        }
                    }
                    break;
                // The simulation branch only clears history and validation rows; winner and
                // winners-history rows are not touched here.
                case GameType.Simulation:
                    await AnalyticsService.Current.CheckEvent(EventKeysConstants.GoToDelete, EventKeysConstants.Pools);
                    SelectedPoolItemDetail = r;
                    if (await App.Current.MainPage.DisplayAlert(_SelectedPoolItemDetail.PoolDTO.Name, UIText.PoolsDeleteWarning, UIText.DeleteButton, UIText.CancelButton))
                    {
                        await App.Current.MainPage.Navigation.PushModalAsync(new LoadingPopup());

                        var database = await App.GetDatabase();

                        var poolHistoryList = await database.GetHistory();
                        var poolValidationList = await database.GetValidateReport();

                        var currentPoolHistoryList = poolHistoryList.Where(h => h.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();
                        // Matches rows by the selected pool's PoolId, as the historic branch does.
                        var currentPoolValidationList = poolValidationList.Where(h => h.PoolId == _SelectedPoolItemDetail.PoolDTO.PoolId).ToList();

                        foreach (var item in currentPoolHistoryList)
                        {
                            await database.DeleteHistoryAsync(item);
                        }

                        foreach (var item in currentPoolValidationList)
                        {
                            await database.DeleteValidateAsync(item);
                        }

                        // Only dates and results are looked up; bonification, refund and
                        // retirement are not read in this branch.
                        var pools = await database.GetPoolDTO();
                        var dates = await database.GetPoolDates(_SelectedPoolItemDetail.PoolDTO.DatesId);
                        var results = await database.GetPoolPrizes(_SelectedPoolItemDetail.PoolDTO.ResultId);

                        if (dates != null)
                            await database.DeleteDatesAsync(dates);
                        if (results != null)
                            await database.DeleteResultsAsync(results);

                        // The record from GetPoolDTO is deleted after dates and results, as in the
                        // historic branch.
                        await database.DeletePoolDTOAsync(pools);

                        await AnalyticsService.Current.CheckEvent(EventKeysConstants.DeletePool, EventKeysConstants.Pools);

                        _PoolBag.Remove(_SelectedPoolItemDetail);

                        await App.Current.MainPage.Navigation.PopModalAsync();

                        // An emptied list opens the simulation create page, matching the type of
                        // the pool just deleted.
                        if (_PoolBag.Count == 0)
                        {
                            await App.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new CreateSimulated5090Page(PageType.Create)) { BarBackgroundColor = (Color)App.Current.Resources["Background"] });
                        }
                    }
                    break;
            }
        }
    }
}
