/*
 * Shows one game type's bet bucket and lets the user remove plays from it. The view model reloads
 * the plays each time the page appears. Tapping a play asks for confirmation before the view model
 * removes it.
 */
using LotteryBox.Extensions;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using LotteryBox.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BetBucketPage : ContentPage
    {
        readonly int gameType;
        readonly BetBucketViewModel viewModel;

        public BetBucketPage(int gameType)
        {
            InitializeComponent();
            this.gameType = gameType;
            BindingContext = viewModel = new BetBucketViewModel(Navigation);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, not only the first, so the list is reloaded whenever
            // the user comes back to this page.
            await viewModel.LoadBetBucket(gameType);
        }

        async void nativeListView_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is HistoryItem play))
                return;

            // Clearing the selection lets the same play be tapped again. The clear raises
            // ItemSelected once more with a null item, which the type check above ignores.
            nativeListView.SelectedItem = null;
            var numbers = $"{play.BallNumber1} {play.BallNumber2} {play.BallNumber3} {play.BallNumber4} {play.BallNumber5} PB {play.MegaBallNumber}";
            if (await DisplayAlert(Title, $"Remove {numbers} from the bet bucket?", "Remove", "Cancel"))
                await viewModel.RemovePlay(play);
        }
    }
}
