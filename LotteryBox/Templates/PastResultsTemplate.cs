/*
 * A ViewCell subclass with a synchronous handler in event-handler shape, private by C#'s default
 * access.
 */
using System;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
    public class PastResultsTemplate : ViewCell
    {
        public PastResultsTemplate()
        {
           
        }

        void OnSolidifyButtonClicked(object sender, System.EventArgs e)
        {
            
        }
    }
}
