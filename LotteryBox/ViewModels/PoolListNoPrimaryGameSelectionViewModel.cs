/*
 * Backs a list of saved pool number combinations, letting the user edit, delete or check each one
 * through three commands that each receive the tapped PoolItemDetail. Deleting asks for
 * confirmation, removes the purchase on a background task, then drops the item from PoolBag on the
 * main thread. Checking sends or shows a notification, validates the combination and spends one
 * unit of the shared LotteryHelper.DrawCounter. It then opens either a per-game result page with
 * freshly fetched winning numbers or a WheelFortunePage for a simulated draw. Editing asks for
 * confirmation and opens an edit page keyed by the pool's ID.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Services;
using LotteryBox.ViewModels.Games;
using LotteryBox.Views;
using LotteryBox.Views.Games;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public partial class PoolListNoPrimaryGameSelectionViewModel : ViewModelBase
    {
        private PoolItemDetail _SelectedPoolItemDetail;
        private INavigation _Navigation;
        private bool _HasElements;
        private string _CollectionCount;
        private string _GameName;
        private ObservableRangeCollection<SettingsItem> _GamesBag;
        private GameInfo _GameInformation;
        private GameRule _GameRule;
        private string _OrganicDrawTitle;
        private string _SimulatedDrawTitle;
        private ObservableRangeCollection<PoolItemDetail> _poolBag;
        /// <summary>
        /// Compared with SimulatedDrawTitle in Check; when the two are equal the simulated draw
        /// path is taken instead of the organic one.
        /// </summary>
        private string _currentTheme;
        private bool _activePools;
        private GameType _selectedGameType;

        public string OrganicDrawTitle { get => _OrganicDrawTitle; set => SetProperty(ref _OrganicDrawTitle, value); }

        public string SimulatedDrawTitle { get => _SimulatedDrawTitle; set => SetProperty(ref _SimulatedDrawTitle, value); }

        public ObservableRangeCollection<SettingsItem> GamesBag { get => _GamesBag; set => SetProperty(ref _GamesBag, value); }

        /// <summary>
        /// The list the delete command removes items from; it is created in the constructor, so it
        /// is non-null from the start.
        /// </summary>
        public ObservableRangeCollection<PoolItemDetail> PoolBag { get => _poolBag; set => SetProperty(ref _poolBag, value); }

        public string CurrentTheme { get => _currentTheme; set => SetProperty(ref _currentTheme, value); }

        public bool ActivePools { get => _activePools; set => SetProperty(ref _activePools, value); }

        public GameType SelectedGameType { get => _selectedGameType; set => SetProperty(ref _selectedGameType, value); }

        public PoolItemDetail SelectedPoolItemDetail
        {
            get => _SelectedPoolItemDetail;
            set => SetProperty(ref _SelectedPoolItemDetail, value);
        }

        public bool HasElements { get => _HasElements; set => SetProperty(ref _HasElements, value); }

        public string CollectionCount { get => _CollectionCount; set => SetProperty(ref _CollectionCount, value); }

        public string GameName { get => _GameName; set => SetProperty(ref _GameName, value); }

        public GameInfo GameInformation { get => _GameInformation; set => SetProperty(ref _GameInformation, value); }

        public GameRule GameRule { get => _GameRule; set => SetProperty(ref _GameRule, value); }

        public ICommand EditCommand { get; }

        public ICommand CheckCommand { get; }

        public ICommand DeleteCommand { get; }

        #region Constructor
        /// <summary>
        /// The gameType and gameName parameters default to GameType.None and null when a caller
        /// omits them.
        /// </summary>
        public PoolListNoPrimaryGameSelectionViewModel(INavigation Navigation, bool activePools, GameType gameType = GameType.None, string gameName = null)
        {
            // Both collections are assigned through their fields, so no property-change
            // notification fires while the object is still being built.
            _GamesBag = new ObservableRangeCollection<SettingsItem>();
            _poolBag = new ObservableRangeCollection<PoolItemDetail>();

            // The view model starts out busy; this goes through the base property rather than a
            // field.
            IsBusy = true;

            _Navigation = Navigation;

            // The counter is formatted with the general "g" specifier, so a counter of 5 gives
            // "Billing Balance 5". The text is captured once here and does not follow later
            // changes to DrawCounter made by Check.
            _CollectionCount = "Billing Balance " + LotteryHelper.DrawCounter.ToString("g");

            _activePools = activePools;

            _selectedGameType = gameType;
            _GameName = gameName;

            // Each command is typed on PoolItemDetail, so the command parameter bound in the view
            // is the pool row being acted on. The handlers are async void, so the command returns
            // as soon as the handler hits its first await.
            EditCommand = new Command<PoolItemDetail>((r) => EditPool(r));
            CheckCommand = new Command<PoolItemDetail>((r) => Check(r));
            DeleteCommand = new Command<PoolItemDetail>((r) => DeletePool(r));
        }
        #endregion

        #region Command Bindings
        /// <summary>
        /// Asks the user first and does nothing on "No". On "Yes" it hands the rest to a background
        /// task and returns without waiting for that task to finish.
        /// </summary>
        async void DeletePool(PoolItemDetail r)
        {
            var Confirm = await App.Current.MainPage.DisplayAlert("Delete Confirmation", "Are you sure you want to delete this Favorite?", "Yes", "No");

            if (Confirm)
            {
                // The task is not awaited, so the deletion, notification and list update all
                // finish after DeletePool has already returned.
                Task.Run(() =>
                {
                    // A new PlatformStore is created for each deletion and used for both the
                    // notification lookup and the history write.
                    PlatformStore database = new PlatformStore();

                    // The item stays in the list unless DeletePurchase reports success for this
                    // pool's ID.
                    if (Services.Purchase.DeletePurchase(r.ID))
                    {
                        // The "deleted pool" notification text is looked up before the settings
                        // are checked, so the lookup happens even when notifications are off.
                        Data.Models.NotificationDTO notificationDTO = database.GetNotification(Models.AppNotification.Deleted_Pool);

                        // With notifications off, nothing is sent or recorded. With them on, a
                        // non-empty storage token routes the notification through
                        // SendNotification. Otherwise it is shown locally and saved to the
                        // notification history.
                        if (Plugin.Settings.CurrentSettings().NotificationsEnabled)
                        {
                            if (!String.IsNullOrEmpty(Plugin.Settings.CurrentSettings().StorageToken))
                            {
                                LotteryHelper.SendNotification(new Models.Shared.Notification(notificationDTO, Plugin.Settings.CurrentSettings().StorageToken), database);
                            }
                            else
                            {
                                LotteryHelper.ShowNotification(notificationDTO.Title + ": " + notificationDTO.Message);
                                database.SaveNotificationHistory(new Data.Models.NotificationHistory(notificationDTO));
                            }
                        }

                        // The removal is posted to the main thread because PoolBag is a bound
                        // collection and this code runs on a background task.
                        Device.BeginInvokeOnMainThread(() => PoolBag.Remove(r));
                    }
                    else
                    {
                        // Shown only when DeletePurchase returns false; the pool stays in PoolBag.
                        LotteryHelper.ShowToast("Unable to delete pool right now. Try later.", ToastLength.Long);
                    }
                });
            }
        }

        /// <summary>
        /// Runs a check of one saved combination. It first sends the "checking" notification, then
        /// validates the numbers, then charges one draw from the shared counter and opens the page
        /// matching r.GameName.
        /// </summary>
        async void Check(PoolItemDetail r)
        {

            PlatformStore database = new PlatformStore();

            // The notification is handled before any validation, so it goes out even when the
            // numbers are rejected or the balance is empty.
            Data.Models.NotificationDTO notificationDTO = database.GetNotification(Models.AppNotification.Checking);

            if (Plugin.Settings.CurrentSettings().NotificationsEnabled)
            {

                if (!String.IsNullOrEmpty(Plugin.Settings.CurrentSettings().StorageToken))
                {
                    LotteryHelper.SendNotification(new Models.Shared.Notification(notificationDTO, Plugin.Settings.CurrentSettings().StorageToken), database);
                }
                else
                {
                    LotteryHelper.ShowNotification(notificationDTO.Title + ": " + notificationDTO.Message);
                    database.SaveNotificationHistory(new Data.Models.NotificationHistory(notificationDTO));
                }
            }

            // Dashes and commas are both treated as separators. For example, "05-12,33" becomes
            // "05,12,33" and splits into "05", "12" and "33".
            var numbers = r.Numbers.Replace('-', ',').Split(',');

            // Invoked only from the final else, when the combination fails validation.
            var errorCommandToOpen = new Action(() => {

                LotteryHelper.ShowToast("Unable to load game information", ToastLength.Long);
            });

            var items = new List<string>();

            // Copies the split parts into a list so they can be counted and scanned for blanks.
            for (int i = 0; i < numbers.Count(); i++)
            {
                items.Add(numbers[i]);
            }

            var pseudoDraw = new Models.History.PseudoDraw();

            // Accepts at most six parts and rejects any empty or whitespace part. For example,
            // "05--12" splits into "05", "" and "12", so the blank middle part sends it to the
            // error toast, as does a seven-number string.
            if (items.Count <= 6 && !items.Any(string.IsNullOrWhiteSpace))
            {
                numbers = r.Numbers.Replace('-', ',').Split(',');

                // Each part is trimmed and the parts are rejoined with dashes, so "05, 12,33" is
                // stored as "05-12-33".
                pseudoDraw.Numbers = string.Join("-", numbers.Select(n => n.Trim()));

                // The balance is checked only after validation. A counter below 1 shows the
                // empty-card toast and stops before anything is charged.
                if (LotteryHelper.DrawCounter < 1)
                {
                    App.Current.MainPage.DisplayToast("Billing Card (Empty)");
                    return;
                }

                // If neither SimulatedDrawTitle nor CurrentTheme has been assigned, both are null
                // and compare equal, so the simulated path is chosen.
                string drawType = "ORGANIC";

                if (SimulatedDrawTitle == _currentTheme)
                    drawType = "SIMULATED";


                // Matches exact game-name strings. A name not listed here falls through without
                // charging the counter, pushing a page or showing a toast.
                switch (r.GameName)
                {
                    case "Pick 2":

                        // One draw is charged up front, and CounterModified is raised so other
                        // code can tell the shared balance changed.
                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            // The organic path fetches the winning numbers immediately from the
                            // game's controller.
                            var winningNumbers = new Pool2Controller().GetTwoDigitsDrawWinningNumbers();

                            // An empty result gives the charged draw back. For example, a counter
                            // of 3 drops to 2 above and returns to 3 here, and the draw is
                            // labelled "No Draw".
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            // Winners is set even when the list is empty, so the result page
                            // always receives the fetched list.
                            pseudoDraw.Winners = winningNumbers;
                        }
                        else
                        {
                            // The simulated path keeps the charged draw and leaves the switch
                            // without pushing a result page; the wheel page is given the draw type
                            // and game name instead.
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Pick 2"));
                            break;
                        }

                        // Unlike the other cases, Pick 2 builds its result page at the point of
                        // pushing rather than inside the organic branch.
                        await _Navigation.PushModalAsync(new Pick2ResultPage(pseudoDraw, r, true));

                        break;

                    case "Pick 3":

                        // Declared without a value. This compiles because the only path that
                        // reaches the push below goes through the organic branch, which assigns
                        // it; the other branch breaks first.
                        Pool3ResultPage pool3ResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool3Controller().Get3DDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool3ResultPage = new Pool3ResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Pick 3"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool3ResultPage);

                        break;
                    // Follows the same pattern as Pick 3: charge, fetch or spin, refund on an
                    // empty fetch, then push the page.
                    case "Pick 4":

                        Pool4ResultPage pool4ResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool4Controller().Get4DDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool4ResultPage = new Pool4ResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Pick 4"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool4ResultPage);

                        break;

                    // The same charge-and-refund pattern, using the 5D controller and result page.
                    case "5D Lotto":

                        Pool5DResultPage pool5DResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool5DController().Get5DDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool5DResultPage = new Pool5DResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "5D Lotto"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool5DResultPage);

                        break;

                    case "Pick 6":

                        Pool6ResultPage pool6ResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6Controller().Get6DDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6ResultPage = new Pool6ResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Pick 6"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6ResultPage);

                        break;

                    // Ultra Lotto follows the shared pattern; only the controller, the result page
                    // type and the wheel's game name differ.
                    case "Ultra Lotto 6/58":

                        Pool6UResultPage pool6UResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6UController().Get6UDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6UResultPage = new Pool6UResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Ultra Lotto 6/58"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6UResultPage);

                        break;

                    case "Grand Lotto 6/55":

                        Pool6LResultPage pool6LResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6LController().Get6LDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6LResultPage = new Pool6LResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Grand Lotto 6/55"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6LResultPage);

                        break;

                    case "Super Lotto 6/49":

                        Pool6JResultPage pool6JResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6JController().Get6JDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6JResultPage = new Pool6JResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Super Lotto 6/49"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6JResultPage);

                        break;

                    // Mega Lotto follows the shared pattern with its own controller and result
                    // page.
                    case "Mega Lotto 6/45":

                        Pool6MResultPage pool6MResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6MController().Get6MDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6MResultPage = new Pool6MResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Mega Lotto 6/45"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6MResultPage);

                        break;

                    case "Lotto 6/42":

                        Pool6KResultPage pool6KResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool6KController().Get6KDrawWinningNumbers();
                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool6KResultPage = new Pool6KResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "Lotto 6/42"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool6KResultPage);

                        break;

                    // The last listed game. 2D Lotto uses its own Pool2L controller and page,
                    // separate from the "Pick 2" case above.
                    case "2D Lotto":

                        Pool2LResultPage pool2LResultPage;

                        LotteryHelper.DrawCounter = LotteryHelper.DrawCounter - 1;
                        LotteryHelper.CounterModified = true;

                        if (drawType == "ORGANIC")
                        {
                            var winningNumbers = new Pool2LController().Get2LDrawWinningNumbers();

                            if (winningNumbers.Count == 0)
                            {
                                LotteryHelper.DrawCounter = LotteryHelper.DrawCounter + 1;
                                pseudoDraw.WinningNumbers = "No Draw";
                            }
                            pseudoDraw.Winners = winningNumbers;

                            pool2LResultPage = new Pool2LResultPage(pseudoDraw, r, true);
                        }
                        else
                        {
                            await _Navigation.PushModalAsync(new WheelFortunePage(drawType, "2D Lotto"));
                            break;
                        }

                        await _Navigation.PushModalAsync(pool2LResultPage);

                        break;
                }

            }
            else { errorCommandToOpen(); }

        }

        /// <summary>
        /// Asks for confirmation and, on "Yes", opens the edit page modally. The list itself is not
        /// changed here.
        /// </summary>
        async void EditPool(PoolItemDetail r)
        {
            var Confirm = await App.Current.MainPage.DisplayAlert("Edit Confirmation", "Are you sure you want to edit this Favorite?", "Yes", "No");

            if (Confirm)
            {
                // Only the pool's ID is passed, so the edit page works from that ID rather than
                // from this row object.
                await _Navigation.PushModalAsync(new EditPoolCombinationPage(r.ID));
            }
        }
        #endregion
    }
}
