/*
 * Lets a user recolor a lottery game's main ball or background, and writes the result to that
 * game's stored purchase record. The caller builds the view model with a game type, a game name
 * and navigation, then assigns the in-memory game list through GameBag. NavigateColorPicker opens
 * the picker page and broadcasts background messages. UpdateGameColor later reloads the purchase
 * by game name, toggles or applies the color according to its purchase and redeem flags, and saves
 * it through the DAL.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.BL.CustomExceptions;
using System.Linq;
using LotteryBox.Data.Enums;
using LotteryBox.Data;
using LotteryBox.IContracts;
using LotteryBox.Views;
using Xamarin.Essentials;

namespace LotteryBox.ViewModels {
    public class CustomizeGameColorViewModel : ViewModelBase {

        Xamarin.Forms.INavigation _Navigation;
        ObservableRangeCollection<PurchaseItem> _GameBag;
        GameType _GameType;
        string _GameName;
        string _Title;
        string _SubTitle;

        public GameType GameType { set => _GameType = value; }

        public string GameName { set => _GameName = value; }

        /// <summary>
        /// Must be assigned before NavigateColorPicker or the background branch of UpdateGameColor
        /// runs. Both read the entry whose Id equals the integer value of _GameType.
        /// </summary>
        public ObservableRangeCollection<PurchaseItem> GameBag { set => _GameBag = value; }

        public string Title { set => _Title = value; }

        public string SubTitle { set => _SubTitle = value; }

        /// <summary>
        /// Write-only: paints the page on top of the navigation stack, which is its last element.
        /// With no navigation or an empty stack, nothing changes.
        /// </summary>
        public Color BackgroundColor {
            set {
                if (_Navigation != null && _Navigation.NavigationStack.Count > 0) {
                    Page currentPage = _Navigation.NavigationStack[_Navigation.NavigationStack.Count - 1];
                    if (currentPage != null) {
                        currentPage.BackgroundColor = value;
                    }
                }
            }
        }

        public CustomizeGameColorViewModel(GameType gameType, string gameName, INavigation navigation) {
            _GameType = gameType;
            _GameName = gameName;
            _Navigation = navigation;
        }

        /// <summary>
        /// Opens the picker for this game and tells it whether the pick targets the main ball. The
        /// push is not awaited, so the second message is sent without waiting for the navigation to
        /// finish.
        /// </summary>
        public void NavigateColorPicker(bool isUpdateMainBallColor) {

            try {

                PlatformStore database = DependencyService.Get<PlatformStore>();

                Data.Models.Purchase item = _GameBag.Where(x=>x.Id.Equals((int)_GameType)).FirstOrDefault().Purchase;

                ColorPickerPage page = new ColorPickerPage(_GameType,_GameName);
                page.IsUpdateMainBallColor = isUpdateMainBallColor;
                MessagingCenter.Send(this, Constants.cEventBackgroundChanged, GamesListItemPage.ColorPickerEvent);

                _Navigation.PushAsync(page).ConfigureAwait(false);

                // Example: if the optional color is purchased but not redeemed, LotteryBasic3Event
                // is sent. Every other combination sends LotteryMegaEvent.
                MessagingCenter.Send(this, Constants.cEventBackgroundChanged, item.IsOptionalColorPurchased && !item.IsOptionalColorRedeemed ? GamesListItemPage.LotteryBasic3Event: GamesListItemPage.LotteryMegaEvent);
            }
            catch (CustomStackButtonException ex) {
                WhisperMessage.Instance.ShowOnErrorToast(ex);
            }
            catch (Exception ex) {
                // Save Exception
                ExceptionLogs exceptionLog = new ExceptionLogs()
                {
                    Message = ex.ToString(),
                    Timestamp = string.Format("{0} {1}", DateTime.Now.ToString("MM/dd/yyyy hh:mm tt"), System.TimeZoneInfo.Local.Id)
                };

                // The log insert runs in the background, and a failed insert is only written to
                // the console. The toast below does not wait for it. The timestamp is local
                // 12-hour month/day/year time plus the local time zone id.
                Task.Run(async () => await DAL.LotteryBoxInsertCustomExceptionLogs(exceptionLog)).ContinueWith((t) => {
                    Console.WriteLine($"Error:{t.Exception}");
                }, TaskContinuationOptions.OnlyOnFaulted);

                WhisperMessage.Instance.ShowOnErrorToast(ex);
                return;
            }


        }

        /// <summary>
        /// Reloads the purchase by game name on every call, changes it according to its flags, then
        /// writes it back. Which DAL update runs depends only on isUpdateMainBallColor.
        /// </summary>
        public async void UpdateGameColor(bool isUpdateMainBallColor, Color selectedColor) {

            PlatformStore database = App.Database;

            Data.Models.Purchase item = await database.GetByGameNameAsync(_GameName);

            if (isUpdateMainBallColor) {
                // Main Ball
                if (item.IsOptionalColorPurchased) {



                    // When the optional color is purchased, each call toggles. A redeemed color is
                    // undone by restoring the stored defaults and clearing the flag. An unredeemed
                    // one takes the selected color, is marked redeemed, and has both defaults
                    // cleared.
                    if (item.IsOptionalColorRedeemed) /*Button is currently on Reset*/{
                        item.MainBallOption = item.DefaultMainBallOption;
                        item.SequentialOption = item.DefaultSequentialOption;
                        item.IsWhiteOption = item.DefaultIsWhiteOption;
                        item.IsOptionalColorRedeemed = false; /*Reset the Premium back*/
                    }
                    else {
                        item.MainBallOption = selectedColor.ToHex();
                        item.IsOptionalColorRedeemed = true;
                        item.DefaultMainBallOption = item.DefaultSequentialOption = null;
                    }


                }
                else {
                    // Without the optional color, only Mega Millions puts the selected color on
                    // the main ball; other games get Constants.cDefaultColor. In both cases the
                    // selected color also goes to the sequential option and its default, and an
                    // empty main-ball default is filled.
                    if (_GameType == GameType.MegaMillions)
                        item.MainBallOption = selectedColor.ToHex();
                    else
                        item.MainBallOption = Constants.cDefaultColor.ToHex();

                    if(item.DefaultMainBallOption == null || string.IsNullOrEmpty(item.DefaultMainBallOption))
                        item.DefaultMainBallOption = Constants.cDefaultColor.ToHex();



                    item.DefaultSequentialOption = item.SequentialOption = selectedColor.ToHex();
                    item.IsWhiteOption = 1;

                }

                // Sets DisabledSoundAds when the secure-storage text converts to true. A missing
                // value leaves the flag as it was. Text other than true or false makes
                // Convert.ToBoolean throw FormatException.
                if (SecureStorage.GetAsync(Constants.cIsSoundAdsDisabled)?.Result != null) {
                    if (Convert.ToBoolean(SecureStorage.GetAsync(Constants.cIsSoundAdsDisabled)?.Result) == true) {
                        item.DisabledSoundAds = true;
                    }
                }



                await DAL.LotteryBoxUpdateCustomMainBallPurchase(
                  item
                );



            }
            else {
                // Background
                if (!selectedColor.Equals((Xamarin.Forms.Color)_GameBag.Where(x=>x.Id.Equals((int)_GameType)).FirstOrDefault().BackgroundColor)) {
                    // Reached only when the selected color differs from the bag entry's current
                    // background; picking the same color saves the record unchanged. With both a
                    // purchase and the sequential option bought, calls toggle between restoring
                    // defaults and applying the color.
                    if (item.IsTherePurchased && item.IsSequentialOptionPurchased) {
                        if (item.IsSequencialOptionRedeemed) /*Button is currently on Reset*/{
                            item.MainBallOption = item.DefaultMainBallOption;
                            item.SequentialOption = item.DefaultSequentialOption;
                            item.IsSequencialOptionRedeemed = false;
                        }
                        else {
                            // When applying, Mega Millions keeps the bag entry's current
                            // background as its main-ball color. Other games reset the main ball
                            // to Constants.cDefaultColor. Either way, the selected color becomes
                            // the sequential option.
                            if (_GameType == GameType.MegaMillions)
                                item.MainBallOption = _GameBag.Where(x=>x.Id.Equals((int)_GameType)).FirstOrDefault().BackgroundColor.ToHex();
                            else
                                item.MainBallOption = Constants.cDefaultColor.ToHex();
                            item.SequentialOption = selectedColor.ToHex();
                            item.IsSequencialOptionRedeemed = true;
                            item.DefaultMainBallOption = item.DefaultSequentialOption = null;
                        }

                    }
                    else if(item.IsTherePurchased){

                        item.SequentialOption = item.DefaultSequentialOption = selectedColor.ToHex();
                        if (item.DefaultMainBallOption == null || string.IsNullOrEmpty(item.DefaultMainBallOption))
                            item.DefaultMainBallOption = Constants.cDefaultColor.ToHex();
                    }
                    else{
                        // With no purchase, only the in-memory bag entry's background changes. The
                        // record is still saved below.
                        PurchaseItem temp = _GameBag.Where(x => x.Id.Equals((int)_GameType)).FirstOrDefault();
                        temp.BackgroundColor = selectedColor;
                    }

                    if (SecureStorage.GetAsync(Constants.cIsSoundAdsDisabled)?.Result != null) {
                        if (Convert.ToBoolean(SecureStorage.GetAsync(Constants.cIsSoundAdsDisabled)?.Result) == true) {
                            item.DisabledSoundAds = true;
                        }
                    }

                    await DAL.LotteryBoxUpdateCustomSequentialPurchase(
                        item
                    );
                }
                else {
                    await DAL.LotteryBoxUpdateCustomSequentialPurchase(
                    item
                    );
                }
            }


        }

        /// <summary>What a color picked for the main ball, or the bonus ball, does (set by the iOS color picker)</summary>
        public EventHandler UpdateMainBallColorEvent { get; set; }

        public EventHandler UpdateBonusBallColorEvent { get; set; }
    }
}
