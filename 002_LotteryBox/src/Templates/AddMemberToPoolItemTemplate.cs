using System;

using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class AddMemberToPoolItemTemplate : ViewCell
    {
        public AddMemberToPoolItemTemplate()
        {
        }

        async void Delete_Clicked(object sender, EventArgs e)
        {

        }
    }
}
