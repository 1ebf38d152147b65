/*
 * A ViewCell subclass whose parameterless constructor adds no view content.
 */
using LotteryBox.Controls;
using LotteryBox.Helpers;
using LotteryBox.Models;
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
