/*
 * Builds a vertical list cell showing the bound GameName and Description with Edit and Delete
 * buttons. Delete removes the bound CustomGameItem from the database and then from the owning
 * list's collection. Edit walks up the element tree and hands the item to the enclosing
 * CustomGamesPage.
 */
using System;
using System.Collections.ObjectModel;
using LotteryBox.Pages.Custom;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CustomGameItemTemplate : ViewCell
    {
        public CustomGameItemTemplate()
        {
            var name = new Label();
            name.SetBinding(Label.TextProperty, new Binding("GameName"));
            var description = new Label();
            description.SetBinding(Label.TextProperty, new Binding("Description"));
            var edit = new Button { Text = "Edit" };
            edit.Clicked += Edit_Clicked;
            var delete = new Button { Text = "Delete" };
            delete.Clicked += Delete_Clicked;
            View = new StackLayout { Children = { name, description, edit, delete } };
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {
            // Assumes the binding context is a CustomGameItem and Parent is a ListView whose
            // ItemsSource is an ObservableCollection; the row disappears only after the database
            // delete completes.
            var game = (CustomGameItem)BindingContext;
            await App.Database.DeleteCustomGameAsync(game.GameName);
            ((ObservableCollection<CustomGameItem>)((ListView)Parent).ItemsSource).Remove(game);
        }

        async void Edit_Clicked(object sender, EventArgs e)
        {
            Element page = this;
            // Requires an enclosing CustomGamesPage; without one the walk reaches a null Parent
            // and throws NullReferenceException.
            while (!(page is CustomGamesPage))
                page = page.Parent;
            ((CustomGamesPage)page).EditGame((CustomGameItem)BindingContext);
        }
    }
}
