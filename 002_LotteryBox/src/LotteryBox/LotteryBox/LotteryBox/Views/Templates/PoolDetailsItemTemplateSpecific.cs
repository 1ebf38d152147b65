using System;
using LotteryBox.Heplers;
using LotteryBox.Sections;
using Syncfusion.ListView.XForms;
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
