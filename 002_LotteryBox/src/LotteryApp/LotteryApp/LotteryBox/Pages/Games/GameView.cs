using LotteryBox.Data.Enums;
using Xamarin.Forms;

namespace LotteryBox.Pages.Games
{
    /// <summary>The header of a game: its name, standing for the game (its type) in the lists of games</summary>
    public class GameView : ContentView
    {
        public GameView(GameType gameType, string gameName)
        {
            GameType = gameType;
            Name = gameName;
            Content = new Label { Text = gameName };
        }

        public GameType GameType { get; }

        public string Name { get; }
    }

    public class LottoGameView : GameView
    {
        public LottoGameView(string gameName) : base(GameType.Lotto, gameName) { }
    }

    public class MillionGameView : GameView
    {
        public MillionGameView(string gameName) : base(GameType.MegaMillions, gameName) { }
    }

    public class DailyGrandView : GameView
    {
        public DailyGrandView(string gameName) : base(GameType.DailyGrand, gameName) { }
    }

    public class KenoGameView : GameView
    {
        public KenoGameView(string gameName) : base(GameType.LottoKeno, gameName) { }
    }
}
