/*
 * Opens an async SQLite connection at a path supplied by the platform, then passes that connection
 * to a StoreManager.
 */
using LotteryBox.Data.Models;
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
			   // The path comes from the ISQLite implementation registered with DependencyService.
			   database = new SQLiteAsyncConnection(DependencyService.Get<ISQLite>().GetDatabasePath());
			   storeManager = new StoreManager(database);
			 }
	 }
}
