using LotteryBox.Data.Enums;
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Views
{
    /// <summary>
    /// The colors to choose from for a game's ball. The game's view model announces itself (cEventBackgroundChanged)
    /// as it opens the page; the chosen color goes back to it
    /// </summary>
    public class ColorPickerPage : ContentPage
    {
        readonly Label _Caption = new Label();
        CustomizeGameColorViewModel _ViewModel;

        public bool IsUpdateMainBallColor { get; set; }

        public ColorPickerPage(GameType gameType, string gameName)
        {
            Title = gameName;
            // Keeps whichever view model last sent the event. Its string argument is ignored.
            MessagingCenter.Subscribe<CustomizeGameColorViewModel, string>(this, Constants.cEventBackgroundChanged, (viewModel, e) => _ViewModel = viewModel);

            var colors = new StackLayout { Children = { _Caption } };
            foreach (var (name, color) in new[] { ("Red", Color.Red), ("Green", Color.Green), ("Blue", Color.Blue), ("Yellow", Color.Yellow), ("Orange", Color.Orange), ("Gray", Color.Gray) })
            {
                var button = new Button { Text = name };
                button.Clicked += async (sender, e) =>
                {
                    // Until a view model has announced itself, a tap only closes the page.
                    // IsUpdateMainBallColor decides whether the main or the bonus ball changes.
                    _ViewModel?.UpdateGameColor(IsUpdateMainBallColor, color);
                    await Navigation.PopAsync();
                };
                colors.Children.Add(button);
            }
            Content = colors;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Read here rather than in the constructor, so IsUpdateMainBallColor can be set after
            // the page is built and before it shows.
            _Caption.Text = IsUpdateMainBallColor ? "Choose the main ball color" : "Choose the bonus ball color";
        }
    }

    /// <summary>The events a game's color picker announces with cEventBackgroundChanged</summary>
    public static class GamesListItemPage
    {
        public const string ColorPickerEvent = "ColorPicker";
        public const string LotteryBasic3Event = "LotteryBasic3";
        public const string LotteryMegaEvent = "LotteryMega";
    }
}
