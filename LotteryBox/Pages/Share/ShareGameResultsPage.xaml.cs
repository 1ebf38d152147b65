/*
 * Shows a game's results as a list or as shareable text and hands that text to the share service.
 * The game name comes from the constructor; if none is given, it comes from GameInfo the first
 * time the page appears. The share targets are set, and the list refreshed in the background, only
 * on the first appearance, because both fields start null and are set together.
 */
using Xamarin.Forms;
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using System.Threading.Tasks;
using LotteryBox.Translations;
using LotteryBox.ViewModels;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.IContracts;
using LotteryBox.Views;

namespace LotteryBox.Pages
{
    public partial class ShareGameResultsPage : ContentPage
    {
        /// <summary>
        /// Stays empty when the constructor gets null, which makes OnAppearing fall back to
        /// GameInfo.GameName.
        /// </summary>
        string _gameName = string.Empty;
        GameType _gameType = GameType.LottoOrLotti;
        IVisualForm shareBox = null;
        IVisualForm shareNumbers = null;
        GameInfo GameInfo { get; set; }
        public ShareGameResultsPage(GameType gameType, string gameName = null)
        {
            InitializeComponent();
            if (gameName != null)
                _gameName = gameName;
            _gameType = gameType;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.SetAppTheme(AppThemeHelper.CurrentTheme);

            if (GameInfo == null)
                GameInfo = new GameInfo();
            var gameInfo = GameInfo;
            if (_gameName == string.Empty)
                _gameName = gameInfo.GameName;

            ShareGameResultsList.GameName = _gameName;

            // This holds on the first appearance only, so returning to the page doesn't refresh
            // the list again.
            if (shareBox == null && shareNumbers == null)
            {
                shareNumbers = TextGrid;
                // When App.CurrentMode.IsL is true, the text grid also serves as the box and the
                // toggle button is hidden, which leaves only the text view.
                shareBox = !App.CurrentMode.IsL ? BoxView : (IVisualForm)TextGrid;
                ToggleButton.IsVisible = !App.CurrentMode.IsL;

                Task.Run(ShareGameResultsList.FilterSortGroupRefresh);
            }
        }

        /// <summary>Shows the results as the text that is shared, or as the list</summary>
        void OnToggle(object sender, System.EventArgs e)
        {
            // Copies the current share text into the label before swapping. For example, box
            // visible and text hidden becomes text visible and box hidden.
            ShareTextLabel.Text = ShareGameResultsList.ShareText;
            TextGrid.IsVisible = BoxView.IsVisible;
            BoxView.IsVisible = !TextGrid.IsVisible;
        }

        async void OnShare(object sender, System.EventArgs e) =>
            await DependencyService.Get<IIosShareService>().ShowShareMenu(ShareGameResultsList.ShareText);
    }
}
