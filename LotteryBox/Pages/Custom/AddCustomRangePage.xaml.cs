/*
 * Collects min/max point ranges for a game, one per button press, and stores them on the game; the
 * caller must set Game before the button is used. A color whose name is shorter than 7 characters
 * adds a range, saves the game, moves the picker and remembers the color's first letter in
 * LastSelected. A color marked as last selected asks for confirmation, saves a final range and
 * closes this page along with the modal beneath it. Any other color does nothing.
 */
using LotteryBox.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Custom
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCustomRangePage : ContentPage
    {
        public AddCustomRangePage()
        {
            InitializeComponent();
        }

        protected void OnButtonClicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(
            async () =>
            {
                // Focus returns to the minimum entry before the inputs are read, ready for the
                // next range.
                this.MinPointsEntry.Focus();
                var color2 = this.ColorPicker.SelectedItem;
                if (color2 != null)
                {
                    var col = ((ColorActivity)color2).ColorName;
                    var lastSelected = ((ColorActivity)color2).LastSelected;
                    int itemCount = col.Length;

                    // The finish branch is checked first, so a last-selected color finishes
                    // whatever its name length.
                    if (lastSelected)
                    {
                        // Both min and max must parse as whole numbers. If either fails, an alert
                        // is shown and nothing is stored.
                        if (!Int32.TryParse(MinPointsEntry.Text, out var pts))
                        {
                            await DisplayAlert("Incorrectly formatted value.",
                                Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                            this.UpdateButton.IsEnabled = true;

                            return;
                        }

                        if (!Int32.TryParse(MaxPointsEntry.Text, out var pts2))
                        {
                            await DisplayAlert("Incorrectly formatted value.",
                                Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                            this.UpdateButton.IsEnabled = true;

                            return;
                        }

                        // Cleared before the confirmation, so it stays null even if the user
                        // answers No.
                        this.LastSelected = null;

                        var resp = await DisplayAlert("Are you sure you want to finish?", "This action cannot be undone. Be diligent in the future.", "Yes", "No");
                        if (resp == false)
                        {
                            this.UpdateButton.IsEnabled = true;

                            return;
                        }

                        CustomGamePointRange cpr = new CustomGamePointRange()
                        {
                            Points = pts,
                            MaxPoints = pts2,
                            GameName = Game.GameName
                        };

                        if (this.Game.PointRanges == null)
                        {
                            this.Game.PointRanges = new List<CustomGamePointRange>();
                        }

                        // Ranges are keyed by their minimum points. An earlier range with the same
                        // minimum, e.g. 5, is replaced by this one rather than duplicated.
                        this.Game.PointRanges.RemoveAll(p => p.Points == cpr.Points);

                        this.Game.PointRanges.Add(cpr);

                        await App.Database.UpdateCustomGameItemAsync(Game);

                        // When more than one modal is stacked, the one directly beneath this page
                        // is removed first, and then this page is popped.
                        if (Navigation.ModalStack.Count > 1)
                            Navigation.RemovePage(Navigation.ModalStack[Navigation.ModalStack.Count - 2]);

                        await this.Navigation.PopModalAsync();

                        return;
                    }

                    else if (itemCount < 7 && !lastSelected)
                    {
                        // This branch keeps the page open so further ranges can be entered. The
                        // picker and LastSelected are updated after the save.
                        if (!Int32.TryParse(MinPointsEntry.Text, out var pts))
                        {
                            await DisplayAlert("Incorrectly formatted value.",
                                Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                            this.UpdateButton.IsEnabled = true;

                            return;
                        }

                        if (!Int32.TryParse(MaxPointsEntry.Text, out var pts2))
                        {
                            await DisplayAlert("Incorrectly formatted value.",
                                Environment.NewLine + Environment.NewLine + "Please use whole numbers, only, e.g., 5 or 10.", "OK... Will Fix.");
                            this.UpdateButton.IsEnabled = true;

                            return;
                        }

                        CustomGamePointRange cpr = new CustomGamePointRange()
                        {
                            Points = pts,
                            MaxPoints = pts2,
                            GameName = Game.GameName
                        };

                        if (this.Game.PointRanges == null)
                        {
                            this.Game.PointRanges = new List<CustomGamePointRange>();
                        }

                        this.Game.PointRanges.RemoveAll(p => p.Points == cpr.Points);
                        this.Game.PointRanges.Add(cpr);

                        await App.Database.UpdateCustomGameItemAsync(Game);

                        // Calls SetIndexOfItemsSourceByEvaluatingInterior with a predicate
                        // matching the item whose ColorName equals the color just used.
                        this.ColorPicker.SetIndexOfItemsSourceByEvaluatingInterior(item => ((ColorActivity)item).ColorName == col);

                        // For an empty name, FirstOrDefault yields '\0', not null.
                        this.LastSelected = col.FirstOrDefault();

                        this.UpdateButton.IsEnabled = true;

                        return;
                    }
                }
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>The game whose ranges the page adds</summary>
        public CustomGameItem Game { get; set; }

        /// <summary>The first letter of the color of the range added last</summary>
        char? LastSelected { get; set; }
    }

}
