/*
 * Lists favorite games, reloading the list on every appearance, and opens a GameColorsPage for the
 * picked game, passing its type and name.
 */
using LotteryBox.Controls;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Pages.Games;
using LotteryBox.ViewModels;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavPage : ContentPage
    {
        public FavPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            BindingContext = new FavoritesViewModel(Navigation);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Device.BeginInvokeOnMainThread(() => { nativeListView.Reload(); });
            ThemeHelpers.SetBackgroundColor(this);
        }

        void nativeListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is GameView selectedGame))
                return;

            // Selection is cleared before navigating, so no row stays highlighted on return; the
            // resulting null selection event exits at the type check above.
            nativeListView.SelectedItem = null;

            Navigation.PushAsync(new GameColorsPage(selectedGame.GameType, selectedGame.Name));
            return;
        }

    }
}
