/*
 * Builds a page whose list header is a game-specific view, chosen from the game type and given the
 * optional game name, and reloads that list each time the page appears.
 */
using LotteryBox.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Pages.Games;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameColorsPage : ContentPage
    {
        /// <summary>
        /// Lotto649, LottoMax, PlayDay and LottoAllStar share LottoGameView; MegaMillion, PowerBall
        /// and Euromillion share MillionGameView; DailyGrand and LottoKeno each get their own view;
        /// Predefine gets a GameView built with that type.
        /// </summary>
        public GameColorsPage(GameType gameType, string gameName = null)
        {
            InitializeComponent();

            // A GameType value with no case here leaves Header unassigned by this constructor, and
            // gameName is passed on as given, null included.
            switch (gameType)
            {
                case GameType.Lotto649:
                    _nativeListView.Header = new LottoGameView(gameName);
                    break;
                case GameType.LottoMax:
                    _nativeListView.Header = new LottoGameView(gameName);
                    break;
                case GameType.PlayDay:
                    _nativeListView.Header = new LottoGameView(gameName);
                    break;
                case GameType.LottoAllStar:
                    _nativeListView.Header = new LottoGameView(gameName);
                    break;
                case GameType.MegaMillion:
                    _nativeListView.Header = new MillionGameView(gameName);
                    break;
                case GameType.PowerBall:
                    _nativeListView.Header = new MillionGameView(gameName);
                    break;
                case GameType.Euromillion:
                    _nativeListView.Header = new MillionGameView(gameName);
                    break;
                case GameType.DailyGrand:
                    _nativeListView.Header = new DailyGrandView(gameName);
                    break;
                case GameType.LottoKeno:
                    _nativeListView.Header = new KenoGameView(gameName);
                    break;
                case GameType.Predefine:
                    _nativeListView.Header = new GameView(GameType.Predefine, gameName);
                    break;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ThemeHelpers.SetBackgroundColor(this);
            // The reload is queued on the main thread, so it runs after OnAppearing has returned
            // and the background color is set.
            Device.BeginInvokeOnMainThread(() => { _nativeListView.Reload(); });
        }
    }
}
