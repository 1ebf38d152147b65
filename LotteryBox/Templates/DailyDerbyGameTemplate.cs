/*
 * A ViewCell subclass for list rows; it carries one private async handler with the standard
 * (sender, EventArgs) event signature.
 */
using System;
using LotteryBox.Controls;
using LotteryBox.Models;
using LotteryBox.Views;
using Xamarin.Forms;

namespace LotteryBox.Templates
{
   public class DailyDerbyGameTemplate : ViewCell
   {
      
      public DailyDerbyGameTemplate()
      {
      }

      private async void OnFavoriteCommand(object sender, EventArgs e)
      {
         
      }
   }
}
