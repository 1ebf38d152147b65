/*
 * Shows a pool member as a horizontal row of three labels bound to the name, email and phone
 * properties of the row's ContactItem.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PoolMemberItemTemplate : ViewCell
    {
        public PoolMemberItemTemplate()
        {
            var name = new Label();
            // nameof keeps the path in step with a renamed property at compile time, though the
            // binding still resolves by name at run time against whatever BindingContext holds.
            name.SetBinding(Label.TextProperty, nameof(ContactItem.Name));
            var email = new Label();
            email.SetBinding(Label.TextProperty, nameof(ContactItem.Email));
            var phone = new Label();
            phone.SetBinding(Label.TextProperty, nameof(ContactItem.Phone));
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, email, phone } };
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
          
        }
    }

}
