/*
 * Builds a list cell whose only view is a Label with its text bound to the Name property of the
 * cell's binding context.
 */
using System;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class AddMemberToPoolItemTemplate : ViewCell
    {
        public AddMemberToPoolItemTemplate()
        {
            var name = new Label();
            name.SetBinding(Label.TextProperty, "Name");
            View = name;
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {

        }
    }
}
