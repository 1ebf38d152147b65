/*
 * Renders one expense as a horizontal row of three labels bound to the row's BindingContext:
 * category, amount and date, with amount and date formatted by the binding's string format.
 */
using System;
using LotteryBox.Models;
using LotteryBox.Views;
using LotteryBox.Controls;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class ExpenseItemTemplate : ViewCell
    {
        public ExpenseItemTemplate()
        {
            var categoryLabel = new Label();
            categoryLabel.SetBinding(Label.TextProperty, "ExpenseCategory");
            var amountLabel = new Label();
            // Two fixed decimals, so 12.5 shows as 12.50 and 3 as 3.00.
            amountLabel.SetBinding(Label.TextProperty, "Amount", stringFormat: "{0:0.00}");
            var dateLabel = new Label();
            // Only the date part, in year-month-day order with zero padding; any time of day is
            // dropped.
            dateLabel.SetBinding(Label.TextProperty, "ExpenseDate", stringFormat: "{0:yyyy-MM-dd}");
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { categoryLabel, amountLabel, dateLabel } };
        }

        private async void OnAddOrderCommand(object sender, EventArgs e)
        {
          
        }
    }
}
