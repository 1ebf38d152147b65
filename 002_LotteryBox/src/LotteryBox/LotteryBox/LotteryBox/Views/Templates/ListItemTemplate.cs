using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Localization;
using LotteryBox.Models;
using LotteryBox.Performings;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
namespace LotteryBox.Templates
{
    public class ListItemTemplate : ViewCell
    {
        public ListItemTemplate()
        {
        
        }
    }
}
