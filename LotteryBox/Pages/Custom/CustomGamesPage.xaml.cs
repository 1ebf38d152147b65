/*
 * Lists the custom games stored in the database. It opens AddCustomGamePage modally, either empty
 * to add a game or, through EditGame, with an existing game to edit.
 */
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomGamesPage : ContentPage
    {
        public CustomGamesPage()
        {
            InitializeComponent();
        }

        public void EditGame(CustomGameItem game)
        {
            Navigation.PushModalAsync(new AddCustomGamePage(game));
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // A fresh view model is filled on every appearance, so changes made in the modal pages
            // show once they close.
            var viewModel = new CustomGamesPageViewModel();
            foreach (var game in await App.Database.GetCustomGameItemsAsync())
                viewModel.CustomGamesBag.Add(game);
            // The no-games message is always assigned; NoCustomGameFound is true only when the
            // database returned no games.
            viewModel.NoCustomGameFound = viewModel.CustomGamesBag.Count == 0;
            viewModel.Message = AppResources.NoCustomGamesFound;
            BindingContext = viewModel;
        }

        async void OnAddClicked(object sender, System.EventArgs e)
        {
            await Navigation.PushModalAsync(new AddCustomGamePage());
        }
    }

}
