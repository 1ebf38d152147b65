using Xamarin.Forms;

namespace LotteryBox
{
    /// <summary>The messages that the settings send about the cart</summary>
    public static class CartMessages
    {
        /// <summary>
        /// Senders and subscribers must use these exact strings; a different spelling reaches no
        /// one.
        /// </summary>
        public const string CartImageNeedsToBeUpdated = "CartImageNeedsToBeUpdated";
        public const string UpdateCartImageCommand = "UpdateCartImageCommand";
    }

    /// <summary>The app's main page built around one view</summary>
    public class MainPage : ContentPage
    {
        public MainPage(View view)
        {
            Content = view;
        }
    }

    /// <summary>The game preferences: the preferences page's switches</summary>
    public class GamePreferencesView : ContentView
    {
        public GamePreferencesView()
        {
            // Each view makes its own view model, so two preference views never share state.
            var viewModel = new ViewModels.Settings.PreferencePageViewModel();
            var showJackpot = new Switch { StyleId = "ShowJackpotSwitch" };
            showJackpot.SetBinding(Switch.IsToggledProperty, nameof(viewModel.IsShowJackpot));
            Content = new StackLayout { Children = { new Label { Text = "Show jackpot" }, showJackpot } };
            // Set after the binding is declared; the switch then reads IsShowJackpot from this
            // view model.
            BindingContext = viewModel;
            // Runs once at construction, not each time the page appears.
            viewModel.OnAppearing();
        }
    }
}
