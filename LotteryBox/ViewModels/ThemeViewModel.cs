/*
 * Lists the app's themes, marks the current and exclusive ones, and applies the theme the user
 * picks. LoadThemes runs from the constructor without being awaited, so Themes fills in after the
 * store answers. ApplyTheme refuses an exclusive theme until the store holds its exclusive
 * feature. It then records the theme with the active preference and applies it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.Theme;

namespace LotteryBox.ViewModels
{
    /// <summary>
    /// The app's themes: the current one, and the one the user applies. An exclusive theme stays locked until
    /// the store holds its exclusive feature (an exclusive code redeemed for it)
    /// </summary>
    public class ThemeViewModel : ViewModelBase
    {
        ThemeItem _SelectedTheme;
        string _Message;

        public ObservableCollection<ThemeItem> Themes { get; } = new ObservableCollection<ThemeItem>();

        public ThemeItem SelectedTheme { get => _SelectedTheme; set => SetProperty(ref _SelectedTheme, value); }

        public string Message { get => _Message; set => SetProperty(ref _Message, value); }

        public ThemeViewModel()
        {
            Title = AppResources.ApplicationTheme;
            LoadThemes();
        }

        async void LoadThemes()
        {
            ApplicationTheme.ConfigureAppTheme();
            // A theme is exclusive only when a stored available theme of the same name is marked
            // exclusive.
            var available = await App.Database.AvailableThemes();
            foreach (var name in ApplicationTheme.theme.Keys)
                Themes.Add(new ThemeItem
                {
                    Name = name,
                    DisplayName = name,
                    IsExclusive = available.Any(t => t.Name == name && t.IsExclusive),
                    IsCurrent = name == PreferenceHandler.Theme
                });
        }

        public void SelectTheme(ThemeItem theme)
        {
            SelectedTheme = theme;
            // Selecting only records the pick; nothing is applied or stored until ApplyTheme runs.
            Message = $"{theme.DisplayName} selected";
        }

        public async void ApplyTheme()
        {
            if (SelectedTheme == null)
            {
                Message = "Choose a theme first";
                return;
            }
            // A theme that is not exclusive skips the feature lookup.
            if (SelectedTheme.IsExclusive && await App.Database.GetExclusiveFeature(SelectedTheme.Name) == null)
            {
                Message = $"{SelectedTheme.DisplayName} is an exclusive theme: redeem its code to unlock it";
                return;
            }

            // With no active preference, a new AppPreference is passed.
            var previous = (await App.Database.GetPreferencesAsync()).FirstOrDefault(p => p.IsActive) ?? new AppPreference();
            await App.Database.AddThemeToCollectionAsync(previous, new AvailableTheme { Name = SelectedTheme.Name, IsExclusive = SelectedTheme.IsExclusive });
            ApplicationTheme.ConfigureTheme(SelectedTheme.Name);
            // Only the applied theme stays marked current.
            foreach (var theme in Themes)
                theme.IsCurrent = theme.Name == SelectedTheme.Name;
            Message = $"{SelectedTheme.DisplayName} applied";
        }
    }
}
