/*
 * Builds a view for one game that shows its main and bonus ball colors and opens the color picker
 * through its CustomizeGameColorViewModel. The colors are read from the store by game name on
 * construction and again whenever a background-changed message names this game. The subclasses
 * only fix the game type, one of them choosing it from the name.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Pages.Games
{
    /// <summary>A game and its ball colors, with the buttons that open the color picker for its main and bonus balls</summary>
    public class GameView : ContentView
    {
        readonly Label _MainBallLabel = new Label(), _BonusBallLabel = new Label();

        public GameType GameType { get; }

        public string Name { get; }

        public CustomizeGameColorViewModel ViewModel { get; }

        public GameView(GameType gameType, string gameName)
        {
            GameType = gameType;
            Name = gameName;
            // The view model takes the current main page's navigation, so
            // Application.Current.MainPage must be set before a GameView is built.
            ViewModel = new CustomizeGameColorViewModel(gameType, gameName, Application.Current.MainPage.Navigation);

            var mainBallButton = new Button { Text = "Main ball color" };
            // true selects the main ball, false the bonus ball.
            mainBallButton.Clicked += (sender, e) => ViewModel.NavigateColorPicker(true);
            var bonusBallButton = new Button { Text = "Bonus ball color" };
            bonusBallButton.Clicked += (sender, e) => ViewModel.NavigateColorPicker(false);
            Content = new StackLayout { Children = { new Label { Text = gameName }, _MainBallLabel, _BonusBallLabel, mainBallButton, bonusBallButton } };

            // The message carries a game name; only views whose Name equals it reload, so views of
            // other games keep their colors.
            MessagingCenter.Subscribe<object, string>(this, Constants.cEventBackgroundChanged, (sender, name) =>
            {
                if (name == Name)
                    Refresh();
            });
            Refresh();
        }

        /// <summary>Shows the game's colors as the store keeps them</summary>
        public async void Refresh()
        {
            // Refresh is async void, so callers cannot await it and the labels update only once
            // the store lookup completes.
            var purchase = await App.Database.GetByGameNameAsync(Name);
            ViewModel.GameBag = new ObservableRangeCollection<PurchaseItem>
            {
                new PurchaseItem
                {
                    Id = (int)GameType,
                    GameName = Name,
                    GameType = (int)GameType,
                    Purchase = purchase,
                    BackgroundColor = purchase.SequentialOption == null ? Color.Default : Color.FromHex(purchase.SequentialOption)
                }
            };
            // With no main ball option stored, the label shows the default color's hex; with no
            // sequential option the bonus label shows "none" and the background stays
            // Color.Default.
            _MainBallLabel.Text = "Main ball: " + (purchase.MainBallOption ?? Constants.cDefaultColor.ToHex());
            _BonusBallLabel.Text = "Bonus ball: " + (purchase.SequentialOption ?? "none");
        }
    }

    public class LottoGameView : GameView
    {
        public LottoGameView(string gameName) : base(GameType.Lotto, gameName)
        {
        }
    }

    public class MillionGameView : GameView
    {
        /// <summary>
        /// The Powerball name maps to Powerball, the Mega Millions name to MegaMillions, and any
        /// other name to Euromillion.
        /// </summary>
        public MillionGameView(string gameName)
            : base(gameName == Constants.cPowerballName ? GameType.Powerball : gameName == Constants.cMegaMillionsName ? GameType.MegaMillions : GameType.Euromillion, gameName)
        {
        }
    }

    public class DailyGrandView : GameView
    {
        public DailyGrandView(string gameName) : base(GameType.DailyGrand, gameName)
        {
        }
    }

    public class KenoGameView : GameView
    {
        public KenoGameView(string gameName) : base(GameType.LottoKeno, gameName)
        {
        }
    }
}
