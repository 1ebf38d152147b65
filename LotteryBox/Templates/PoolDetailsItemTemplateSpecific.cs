/*
 * A ViewCell subclass with a single private async void handler in (sender, EventArgs) form.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PoolDetailsItemTemplateSpecific : ViewCell
    {
        public PoolDetailsItemTemplateSpecific()
        {
        }

        private async void OnDeleteCommand(object sender, EventArgs e)
        {
            
        }
    }
}
