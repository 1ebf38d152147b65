/*
 * Shows a contact row whose name and email labels are bound to the cell's BindingContext, plus an
 * Edit button that pushes an edit page for that contact onto the app's shared navigation.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class MemberItemTemplate : ViewCell
    {
        public MemberItemTemplate()
        {
            var name = new Label();
            name.SetBinding(Label.TextProperty, nameof(ContactItem.Name));
            var email = new Label();
            email.SetBinding(Label.TextProperty, nameof(ContactItem.Email));
            var edit = new Button { Text = "Edit" };
            // BindingContext is read and cast at click time, so a recycled cell edits its current
            // item; a non-ContactItem context throws InvalidCastException, and a null context is
            // passed on as null.
            edit.Clicked += async (s, e) => await App.Navigation.PushAsync(new Pages.EditMemberPage((ContactItem)BindingContext));
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, email, edit } };
        }

        private async void OnRemoveCommand(object sender, EventArgs e)
        {
           
        }

        private async void OnChangeStatusCommand(object sender, EventArgs e)
        {
           
        }
    }

}
