/*
 * Builds a list cell in code that shows the bound item's LineNumber and CombinationDetail side by
 * side in one horizontal row.
 */
namespace LotteryBox.Templates
{
    using LotteryBox.Data.Models;
    using Xamarin.Forms;
    
    public class QuickPickItemTemplate : ViewCell
    {
        public QuickPickItemTemplate()
        {
            var lineNumber = new Label();
            // The format string appends a period, so a LineNumber of 3 shows as "3.".
            lineNumber.SetBinding(Label.TextProperty, new Binding("LineNumber", stringFormat: "{0}."));
            var numbers = new Label();
            numbers.SetBinding(Label.TextProperty, new Binding("CombinationDetail"));
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { lineNumber, numbers } };
        }
    }
}
