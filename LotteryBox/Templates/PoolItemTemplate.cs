/*
 * A ViewCell subclass whose parameterless constructor builds no view.
 */
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Controls;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PoolItemTemplate : ViewCell
    {
        public PoolItemTemplate()
        {
        }
    }
}
