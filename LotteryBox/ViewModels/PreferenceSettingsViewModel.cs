/*
 * Prepares the preference settings page: it reads the show-jackpot setting, builds the
 * subscription list with expiry and history text for each game, and then shows a tutorial box. All
 * of this happens in LoadPreferencesAsync, which also registers this view model as the service
 * delegate. The constructor sets nothing, so Categories stays null until that method finds
 * subscriptions.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Action;
using LotteryBox.Enums;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class PreferenceSettingsViewModel : ViewModelBase
    {
        #region Fields
        bool _IsShowJackpot;
        bool _IsControlVisible;
        ObservableCollection<Category> _Categories;
        #endregion

        #region Properties
        public bool IsShowJackpot
        {
            get { return _IsShowJackpot; }
            set { _IsShowJackpot = value; OnPropertyChanged(); }
        }
        public bool IsControlVisible
        {
            get { return _IsControlVisible; }
            set { _IsControlVisible = value; OnPropertyChanged(); }
        }
        public ObservableCollection<Category> Categories
        {
            get { return _Categories; }
            set { _Categories = value; OnPropertyChanged(); }
        }
        #endregion
        #region Constructor

        public PreferenceSettingsViewModel()
        {

        }
        #endregion

        #region Mehods

        /// <summary>
        /// No exceptions are caught here, so a failure in the store, subscription or tutorial calls
        /// reaches the caller.
        /// </summary>
        public async Task LoadPreferencesAsync()
        {
            LotteryBoxService.Instance.Delegate = this;
            var database = await PlatformStore.Instance();
            var appPreference = await database.GetPreferenceAsync();

            // The jackpot flag defaults to true both when no preference record exists and when the
            // specific value is missing.
            if (appPreference != null)
            {
                var userPreference = await database.GetPreferenceValueAsync(PreferenceKeys.IsShowJackpot);
                IsShowJackpot = userPreference?.Value ?? true;
            }
            else
            {
                IsShowJackpot = true;
            }
            IsControlVisible = true;

            
            var getSubscriptions = await Task.Run(async () => await ManageSubscription.Instance.GetAllScriptions());
            if (getSubscriptions.Any())
            {
                var purchaseSubscriptions = await Task.Run(async () => await database.GetPurchaseItemsAsync());
                getSubscriptions.ToList().ForEach(item =>
                {
                    // A subscription counts as purchased when a purchase item's ProductId equals
                    // the text of the game ID.
                    if (purchaseSubscriptions.Any(x => x.ProductId == item.GameId.ToString()))
                    {
                        // The expiry check is given true when the remaining-days text is "Today"
                        // or "Expired". For display, "Today" becomes "Last day", and any other
                        // text, such as "Expired" or a day count, is shown unchanged.
                        item.IsExpired = ManageSubscription.Instance.GetHasExpiredStatus(item.GameId,
                                                                                            (item.RemaingDays == "Today" || item.RemaingDays == "Expired"));
                        item.DaysRemaining = item.RemaingDays == "Today" ? $"Last day" : $"{item.RemaingDays}";
                        item.ExpiredText = ManageSubscription.Instance.GetGameTypeText(item.GameId);
                        item.HistoryDate = ManageSubscription.Instance.GetHistoryDateText(item.GameId);
                        item.HistoryDateLimit = ManageSubscription.Instance.GetHistoryDateLimit(item.GameId);
                        // The use count comes from the first purchase with that product ID, so any
                        // later duplicates are ignored.
                        item.UseCount = purchaseSubscriptions.FirstOrDefault(x => x.ProductId == item.GameId.ToString()).UseCount;
                    }
                    else
                    {
                        // Without a purchase the item is always expired with no days, and both
                        // history texts are requested with the extra true argument.
                        item.IsExpired = true;
                        item.DaysRemaining = AppResources.none;
                        item.ExpiredText = ManageSubscription.Instance.GetGameTypeText(item.GameId);
                        item.HistoryDate = ManageSubscription.Instance.GetHistoryDateText(item.GameId, true);
                        item.HistoryDateLimit = ManageSubscription.Instance.GetHistoryDateLimit(item.GameId, true);
                    }
                    // Joins the two texts with one space, so "A" and "B" give "A B".
                    item.DisplaySubHeader = $"{item.HistoryDate} {item.HistoryDateLimit}";
                });

                // Assigned only when subscriptions exist; otherwise Categories keeps its previous
                // value.
                Categories = getSubscriptions;
            }

            // This tutorial is requested on every call, with no preference lookup and no
            // PreferenceKey set.
            await Status.Instance.LightBoxViewService.DisplayBoxView(new Status.BoxViewConfiguration
            {
                Heading = AppResources.preference_settings_basic_tutorial_header_text,
                SubHeading= AppResources.preference_settings_basic_tutorial_subheader_text,
                BulletText= AppResources.preference_settings_basic_tutorial_bullet_text,
                BackItem = AppResources.back,
                NextItem = AppResources.next,
                CanNavigateBack = true
            });
        }
        #endregion
    }
}
