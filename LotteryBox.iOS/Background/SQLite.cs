/*
 * Registers with the Xamarin.Forms dependency service and returns the path of LotteryBox.db3
 * inside the app's data directory.
 */
using LotteryBox.Data;
using SQLite;
using Xamarin.Forms;

[assembly: Dependency(typeof(LotteryBox.iOS.SQLite_iOS))]
namespace LotteryBox.iOS
{
    public class SQLite_iOS : ISQLite
    {
        public string GetDatabasePath() => System.IO.Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "LotteryBox.db3");
    }
}
