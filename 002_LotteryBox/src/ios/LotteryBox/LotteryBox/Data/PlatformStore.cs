using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Extensions;
using LotteryBox.Models;
using SQLite;
using Xamarin.Forms;

namespace LotteryBox.Data
{
   public partial class PlatformStore
	 {
		   private SQLiteAsyncConnection database;

	     public PlatformStore()
		   {
			 }
	 }
}
