/*
 * Lets the user create or edit a custom game and pick its palette color and weekly points. The
 * constructor picks the view model: a passed game is wrapped in EditCustomGamePageViewModel,
 * otherwise the existing BindingContext stays, and the Game property reads the game from whichever
 * view model is bound. The update button either saves the game at once, or records a points range
 * on the game and hands the same Game object to AddCustomRangePage, which saves it later.
 */
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCustomGamePage : ContentPage
    {
        public AddCustomGamePage(CustomGameItem game = null)
        {
            InitializeComponent();
            // Without a game the page stays in add mode. Game then casts BindingContext to
            // AddCustomGamePageViewModel and throws if any other context is bound.
            if (game != null)
                BindingContext = new EditCustomGamePageViewModel(game);

            // Preselects the picker from the game's stored color after trimming and upper-casing
            // it. Game.Color must be non-null at this point.
            this.ColorPicker.SelectedItem = Palettes.GetPaletteColorByHex(this.Game.Color.Trim().ToUpper());
        }

        /// <summary>The game the page adds, or edits</summary>
        CustomGameItem Game => (BindingContext as EditCustomGamePageViewModel)?.Game ?? ((AddCustomGamePageViewModel)BindingContext).CustomGameItem;

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void OnAddClicked(object sender, EventArgs e)
        {
            // Only runs in add mode; in edit mode the click does nothing.
            if (!(BindingContext is AddCustomGamePageViewModel viewModel))
                return;

            Game.Validate(null);
            // Flattens every error list of the game and keeps only the first message, which is
            // null when validation found none. Only in that case is the game configured.
            viewModel.Message = Game.Errors.Values.SelectMany(m => m).Select(m => m.Message).FirstOrDefault();
            if (viewModel.Message == null)
                viewModel.ConfigureGame();
        }

        protected void OnButtonClicked(object sender, EventArgs e)
        {
            // Runs the async work on the UI thread. The button stays disabled until the handler
            // ends or takes an early return, and each of those re-enables it.
            Device.BeginInvokeOnMainThread(
            async () =>
            {
                try
                {
                    this.UpdateButton.IsEnabled = false;
                    var color2 = this.ColorPicker.SelectedItem;
                    // With no color selected nothing is saved, and the button is re-enabled at the
                    // end.
                    if (color2 != null)
                    {
                        var col = ((ColorActivity)color2).BackgroundColor;
                        var cols = ((ColorActivity)color2).ColorName;
                        var lastSelected = ((ColorActivity)color2).LastSelected;
                        // The length of the color name chooses the branch. For example, a
                        // 3-character name is under 7 and goes on to the range step, while a name
                        // of 7 or more characters saves the game at once.
                        int itemCount = cols.Length;

                        // For the last-selected color the user must enter whole-number points and
                        // confirm them before either branch runs. Answering No leaves the game
                        // unchanged.
                        if (lastSelected)
                        {
                            if (!Int32.TryParse(PointsEntry.Text, out var pts))
                            {
                                await DisplayAlert("Incorrectly formatted value.",
                                    Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                                this.UpdateButton.IsEnabled = true;
                                return;
                            }

                            var resp = await DisplayAlert("Are you sure you want to set weekly points to " + pts + "?", "This action cannot be undone. Be diligent in the future.", "Yes", "No");

                            if (resp == false)
                            {
                                this.UpdateButton.IsEnabled = true;

                                return;
                            }
                        }

                        if (itemCount < 7)
                        {
                            if (!Int32.TryParse(PointsEntry.Text, out var pts))
                            {
                                await DisplayAlert("Incorrectly formatted value.",
                                    Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                                this.UpdateButton.IsEnabled = true;
                                return;
                            }

                            CustomGamePointRange cpr = new CustomGamePointRange()
                            {
                                Points = pts,
                                GameName = Game.GameName
                            };

                            this.Game.Color = cols;
                            this.Game.PaletteBackgroundColorHexValue = col;

                            if (Game.PointRanges == null)
                            {
                                Game.PointRanges = new List<CustomGamePointRange>();
                            }

                            // Keeps at most one range per game name: any earlier range for this
                            // game is dropped before the new one is added.
                            this.Game.PointRanges.RemoveAll(p => p.GameName == this.Game.GameName);

                            this.Game.PointRanges.Add(cpr);

                            // The game is not written to the database here. This page closes and
                            // the range page receives the same in-memory Game, whose changes it
                            // saves.
                            await this.Navigation.PopModalAsync();

                            await this.Navigation.PushModalAsync(new AddCustomRangePage { Game = Game });
                        }

                        else
                        {
                            if (Game.PointRanges == null)
                            {
                                Game.PointRanges = new List<CustomGamePointRange>();
                            }

                            this.Game.Color = cols;
                            this.Game.PaletteBackgroundColorHexValue = col;

                            await App.Database.UpdateCustomGameItemAsync(Game);

                            await this.Navigation.PopModalAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is shown as an alert, and the button is then re-enabled below.
                    await this.DisplayAlert("Error.", ex.Message, "OK");
                }

                this.UpdateButton.IsEnabled = true;
            });
        }
    }
}
