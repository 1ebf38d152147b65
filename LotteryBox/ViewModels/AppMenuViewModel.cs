/*
 * Adjusts a menu list and a games list to one game's settings and licence state. Configure is the
 * only public step: it disables, removes or replaces entries in MenuBag, and then rebuilds
 * GamesBag from the lottery database unless the game is upcoming. MenuBag must be assigned before
 * Configure runs, or every menu step is skipped. GetNewGameInfo later reads a game's details back
 * from GamesBag by position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using LotteryBox;
using LotteryBox.Controls;
using LotteryBox.Classes;
using LotteryBox.Data;
using LotteryBox.Views;
using LotteryBox.Services;
using LotteryBox.Helpers;
using LotteryBox.Models;

namespace LotteryBox.ViewModels {
  public class AppMenuViewModel : ViewModelBase {
    #region :: Private Members ::
    #region __Collections__
    INavigation _Navigation;      // Not Used but listed in case needed
    public ObservableRangeCollection<MenuElement> _MenuBag;
    ObservableRangeCollection<SettingsItem> _GamesBag;
    #endregion
    #endregion
    #region :: Public Members ::
    #region __Collections__
    #endregion
    #region __Properties__
    #region _Collections_
    public ObservableRangeCollection<SettingsItem> GamesBag {
      get { return _GamesBag; }
      set { _GamesBag = value; OnPropertyChanged(); }
    }
    /// <summary>
    /// Assigning MenuBag raises no property change, so a bound view only sees changes made inside
    /// the collection.
    /// </summary>
    public ObservableRangeCollection<MenuElement> MenuBag {
      get { return _MenuBag; }
      set { _MenuBag = value; }
    }
    #endregion
    #endregion
    #endregion

    public AppMenuViewModel(INavigation navigation) {
      _Navigation = navigation;
    }

    /// <summary>
    /// Removed entries are never restored, so calling this again with a different licence cannot
    /// bring back a dropped Ads entry.
    /// </summary>
    public void Configure(GameInfo gameInfo) {

      // Config MenuBag
      var menuElement = default(MenuElement);
      if (MenuBag != null) {
        menuElement = MenuBag.Where(tw => tw.Name == "Game").FirstOrDefault();
        if (menuElement != null) {
          // The Game entry is re-enabled on each call unless the results type is None.
          menuElement.Disabled = (gameInfo.ResultsType == GameResultsType.None);
        }
      }

      if (Config.AdsRemoved || gameInfo.LicenseType == LicenseType.BUY_ALL || gameInfo.LicenseType == LicenseType.REMOVE_ADS) {
        if (MenuBag != null) {
          menuElement = MenuBag.Where(tw => tw.Name == "Ads").FirstOrDefault();
          if (menuElement != null)
            MenuBag.Remove(menuElement);
        }
      }

      // Replacements are appended, so the new License entry lands at the end of the menu rather
      // than in the old entry's place.
      if (Config.SpecialEditionPurchased == false && gameInfo.LicenseType == LicenseType.SPECIAL_EDITION) {
        if (MenuBag != null) {
          menuElement = MenuBag.Where(tw => tw.Name == "ProductLicense").FirstOrDefault();
          if (menuElement != null) {
            MenuBag.Remove(menuElement);
            MenuBag.Add(new MenuElement() { Color = "9", Name = "License", Text = "Special Edition", });
          }
        }
      }

      // If the Special Edition step above already swapped ProductLicense for License, no entry
      // matches here and this block adds nothing.
      if (Config.AllLicensesPurchased) {
        if (MenuBag != null) {
          menuElement = MenuBag.Where(tw => tw.Name == "ProductLicense").FirstOrDefault();
          if (menuElement != null) {
            MenuBag.Remove(menuElement);
            MenuBag.Add(new MenuElement() { Color = "13", Name = "License", Text = "The Lottery Box Pro!", MenuText = "The big box!", BackColor = "6"});
          }
        }
      }

      // Config GamesBag
      if (gameInfo.Upcoming == false) {
        if (GamesBag == null)
          GamesBag = new ObservableRangeCollection<SettingsItem>();
        else
          _GamesBag.Clear();

        GamesBag = new ObservableRangeCollection<SettingsItem>();
        // With no game ID or no database, the bag holds one placeholder item for this game with
        // zero play counts.
        if (gameInfo.LotteryGameID == 0 || App.LotteryDataBase == null)
          GamesBag.Add(new SettingsItem() { Name = gameInfo.LotteryGameName, GameID = gameInfo.LotteryGameID, GameInfo = gameInfo, PlayCounts = 0, IsBusy = false });
        else
          GamesBag = App.LotteryDataBase.GetAllAsRange<SettingsItem>(tw => {
            if (tw.GameName == "Start Menu")
              return true;
            if (tw.GameName == gameInfo.LotteryGameName)
              return true;
            // Inside this branch the ID is already nonzero, so Date Numbers rows are always kept
            // alongside Start Menu and the current game.
            if (gameInfo.LotteryGameID != 0 && tw.GameName == "Date Numbers")
              return true;
            return false;
          }).OrderBy(tw => tw.GameInfo.LocationSort).ToObservableRange();
      }
    }

    /// <summary>
    /// Returns null when GamesBag is unset or the item at the index is null. An index past the end
    /// is not checked here.
    /// </summary>
    async Task<GameInfo> GetNewGameInfo(int index) {
      if (GamesBag == null)
        return null;

      var itemGame = GamesBag[index];
      if (itemGame != null)
        return itemGame.GameInfo;

      return null;
    }

    /// <summary>
    /// Returns at once and leaves GamesBag unchanged.
    /// </summary>
    async Task UpdateGamesBag() {
      return;
    }
  }
}
