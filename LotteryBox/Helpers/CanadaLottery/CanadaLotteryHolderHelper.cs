using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Helpers.CanadaLottery
{
    /// <summary>The California lottery's games that the app keeps past results of (numbered after the other games)</summary>
    public enum Games
    {
        /// <summary>
        /// Fantasy5 is 40, and the others follow: SuperLotto 41, DailyDerby 42, Cash4Life 43.
        /// </summary>
        Fantasy5 = 40,
        SuperLotto,
        DailyDerby,
        Cash4Life
    }

    /// <summary>
    /// The game name is the member's name, such as "Fantasy5"; each call returns a new object.
    /// </summary>
    public static class CanadaLotteryHolderHelper
    {
        /// <summary>The game's name and the lottery it belongs to</summary>
        public static Task<GameInfo> GetGameInfo(Games game) => Task.FromResult(new GameInfo { GameName = game.ToString(), LocalName = "California" });
    }

    /// <summary>
    /// The California games' draws on CloudKit, read by the iOS head's history readers, by the past-result model asked for
    /// </summary>
    public static class CloudKitCLHelper
    {
        /// <summary>
        /// NewInstance gives a fresh reader on every call instead of a shared one.
        /// </summary>
        static T Reader<T>() where T : class => DependencyService.Get<T>(DependencyFetchTarget.NewInstance);

        static async Task<IEnumerable> Records(Type model)
        {
            if (model == typeof(CloudKitCAFantasy5PastResult)) return await Reader<ICAFantasy5HistoryCloudKit>().GetRecordsAsync();
            if (model == typeof(CloudKitCASuperLottoPastResult)) return await Reader<ICASuperLottoHistoryCloudKit>().GetRecordsAsync();
            if (model == typeof(CloudKitCADailyDerbyPastResult)) return await Reader<ICADailyDerbyHistoryCloudKit>().GetRecordsAsync();
            if (model == typeof(CloudKitCash4LifePastResult)) return await Reader<ICash4LifeHistoryCloudKit>().GetRecordsAsync();
            // An unknown model gives null, so GetJsonInPublicDB returns null rather than an empty
            // list.
            return null;
        }

        /// <summary>Every draw of the game</summary>
        public static async Task<IEnumerable<T>> GetJsonInPublicDB<T>(string name) => (await Records(typeof(T)))?.Cast<T>().ToList();

        /// <summary>The draws of the month up to now, or from latestDrawDate's day on when it is given</summary>
        public static async Task<IEnumerable<T>> GetJsonInPublicDBLatestMonth<T>(string name, DateTime? latestDrawDate)
        {
            // With no date given, the window starts on the same day one month before today in UTC.
            // For example, on the 15th it starts on the 15th of the previous month.
            var from = latestDrawDate ?? DateTime.UtcNow.Date.AddMonths(-1);
            // T must have a DrawDate of type DateTimeOffset, or the lookup or the cast throws.
            // Only dates are compared, and the start day is included.
            return (await GetJsonInPublicDB<T>(name))?.Where(r => ((DateTimeOffset)typeof(T).GetProperty("DrawDate").GetValue(r)).Date >= from.Date).ToList();
        }
    }
}
