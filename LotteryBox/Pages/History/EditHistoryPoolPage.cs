/*
 * A page that renames one pool history entry: Save writes the entry's text into the pool history,
 * saves it through the app database, then closes the modal page.
 */
using System;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Pages.History
{
    /// <summary>Renames a pool of the history (the numbers checked)</summary>
    public class EditHistoryPoolPage : ContentPage
    {
        public EditHistoryPoolPage(IPoolHistory poolHistory)
        {
            Title = "Edit";
            var name = new Entry { StyleId = "PoolHistoryName", Text = poolHistory.PoolHistoryName };
            var save = new Button { Text = "Save" };
            save.Clicked += async (sender, e) =>
            {
                poolHistory.PoolHistoryName = name.Text;
                // The entry passed in must really be a PoolHistory, or this cast throws.
                await App.Database.SavePoolHistoryAsync((PoolHistory)poolHistory);
                await Navigation.PopModalAsync();
            };
            Content = new StackLayout { Children = { name, save } };
        }
    }
}
