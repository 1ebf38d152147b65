/*
 * Builds the settings menu from a map of option captions to page factories and pushes the page of
 * the option picked. OnAppearing lists the options and adds the footer's game entries, each tied
 * to one option, and checks the first entry. SelectSetting hands the factory the checked entry of
 * that option, or else the option's first entry. Only the game theme and subscriptions factories
 * read the game; the others get null and ignore it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Helpers;
using LotteryBox.IAP;
using LotteryBox.Pages;
using LotteryBox.Pages.Finance;
using LotteryBox.Resources;
using LotteryBox.Utilities;
using Xamarin.Forms;

namespace LotteryBox.ViewModels.Settings
{
    /// <summary>The settings menu: each option opens its page, for the game checked at the foot of the menu</summary>
    public class SettingsPageViewModel : ViewModelBase
    {
        readonly Dictionary<string, Func<SettingsFooterModel, Page>> _Pages;

        public bool IsInitialized { get; private set; }

        public ObservableCollection<string> SettingsOptions { get; } = new ObservableCollection<string>();

        public ObservableCollection<SettingsFooterModel> GameConfig { get; } = new ObservableCollection<SettingsFooterModel>();

        public SettingsPageViewModel()
        {
            Title = AppResources.Settings;
            // The indexer form means that a repeated caption replaces the earlier factory rather
            // than throwing.
            _Pages = new Dictionary<string, Func<SettingsFooterModel, Page>>
            {
                [AppResources.Expenses] = game => new ExpensesPage(),
                [AppResources.FinanceReport] = game => new FinanceReportPage(),
                [AppResources.Preferences] = game => new PreferencePage(),
                [AppResources.GameTheme] = game => new GameColorsPage(game.GameType, game.Name),
                [SettingsConstant.Theme.Name] = game => new AppThemePage(),
                [SettingsConstant.LotterySubscriptions.Name] = game => new GameDescriptionPage(new InAppProduct { Id = (int)game.GameType, Name = game.Name }),
                [SettingsConstant.HelpAndSupport.Name] = game => new HelpPage(),
                [SettingsConstant.Terms.Name] = game => new TermsOfUsePage(),
                [AppResources.Maintenance] = game => new MaintenancePage(),
                [AppResources.NotificationSettings] = game => new Pages.Notifications.NotificationSettingsPage()
            };
        }

        public void OnAppearing()
        {
            IsInitialized = true;
            foreach (var option in _Pages.Keys)
                SettingsOptions.Add(option);
            // Each option offers the games that its page handles
            foreach (var game in new[] { (AppResources.GameTheme, GameType.Powerball, Constants.cPowerballName), (AppResources.GameTheme, GameType.MegaMillions, Constants.cMegaMillionsName),
                (AppResources.GameTheme, GameType.Lotto649, "Lotto 6/49"), (AppResources.GameTheme, GameType.DailyGrand, "Daily Grand"),
                (SettingsConstant.LotterySubscriptions.Name, GameType.Powerball, Constants.cPowerballName), (SettingsConstant.LotterySubscriptions.Name, GameType.MegaMillions, Constants.cMegaMillionsName),
                (SettingsConstant.LotterySubscriptions.Name, GameType.SuperLotto, Constants.cSuperLottoName), (SettingsConstant.LotterySubscriptions.Name, GameType.Pick3, Constants.cPick3Name),
                (SettingsConstant.LotterySubscriptions.Name, GameType.Pick4, Constants.cPick4Name), (SettingsConstant.LotterySubscriptions.Name, GameType.Cash5, Constants.cCash5Name),
                (SettingsConstant.LotterySubscriptions.Name, GameType.Classic3, Constants.cBasic3Name) })
                GameConfig.Add(new SettingsFooterModel { Option = game.Item1, GameType = game.Item2, Name = game.Item3 });
            // The first entry is the game theme's Powerball, so that option starts with Powerball
            // checked.
            GameConfig[0].IsChecked = true;
            GameConfig[0].Color = Color.DarkGreen;
        }

        public async Task SelectSetting(string textOption)
        {
            // A caption with no factory does nothing.
            if (!_Pages.TryGetValue(textOption, out var page))
                return;
            // For example, picking the subscriptions option while none of its entries is checked
            // gives its first entry, Powerball. The page then gets an InAppProduct with Id
            // (int)GameType.Powerball.
            var game = GameConfig.FirstOrDefault(g => g.IsChecked && g.Option == textOption) ?? GameConfig.FirstOrDefault(g => g.Option == textOption);
            // Pushes on the main page's navigation, not on a navigation passed to this view model.
            await Application.Current.MainPage.Navigation.PushAsync(page(game));
        }
    }
}
