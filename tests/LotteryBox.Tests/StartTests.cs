/*
 * Checks app startup end to end: after AppHost.Start, the main page must be the custom tabbed
 * page, the screen text must list tabs, and the SQLite file must already hold the expected tables.
 */
using System.IO;
using System.Linq;
using SQLite;
using Xunit;

namespace LotteryBox.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchShowsTheTabbedMainPageAndCreatesTheStore()
        {
            AppHost.Start(out var screen);

            Assert.IsType<LotteryBox.Controls.CustomTabbedPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.Contains("tabs:", screen);
            // The database file is found through the LOTTERYBOX_DATA_DIR variable, so this test
            // needs it set.
            var file = Path.Combine(System.Environment.GetEnvironmentVariable("LOTTERYBOX_DATA_DIR"), "LotteryBox.db3");
            using (var db = new SQLiteConnection(file))
            {
                var tables = db.QueryScalars<string>("select name from sqlite_master where type = 'table'");
                Assert.Contains("Pool", tables);
                Assert.Contains("CloudKitPowerballPastResult", tables);
            }
        }
    }
}
