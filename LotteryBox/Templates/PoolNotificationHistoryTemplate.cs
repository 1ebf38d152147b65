/*
 * Builds a list cell in code that stacks two labels vertically, showing the bound item's DrawDate
 * above its Message.
 */
namespace LotteryBox.Templates
{
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class PoolNotificationHistoryTemplate : ViewCell
    {
        public PoolNotificationHistoryTemplate()
        {
            var date = new Label();
            // The path is looked up on the cell's BindingContext, which the list view sets to each
            // item.
            date.SetBinding(Label.TextProperty, new Binding("DrawDate"));
            var message = new Label();
            message.SetBinding(Label.TextProperty, new Binding("Message"));
            View = new StackLayout { Children = { date, message } };
        }
    }
}
