/*
 * Builds a horizontal row with a Label bound to PoolName and a Delete button. Pressing Delete
 * walks up the Parent chain to the enclosing CustomQuickPickRangePage and passes the bound
 * PoolItemDetail to its DeleteBag.
 */
using System;
using LotteryBox.Data;
using LotteryBox.Models;
using LotteryBox.Pages;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class CustomRangeItemTemplate : ViewCell
    {
        public CustomRangeItemTemplate()
        {
            var range = new Label();
            range.SetBinding(Label.TextProperty, new Binding("PoolName"));
            var delete = new Button { Text = "Delete" };
            delete.Clicked += Delete_Clicked;
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { range, delete } };
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {
            Element page = this;
            // Requires that page as an ancestor; otherwise the walk reaches a null Parent and
            // throws.
            while (!(page is CustomQuickPickRangePage))
                page = page.Parent;
            ((CustomQuickPickRangePage)page).DeleteBag((PoolItemDetail)BindingContext);
        }

    }
}
