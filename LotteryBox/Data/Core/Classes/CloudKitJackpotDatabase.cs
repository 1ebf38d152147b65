using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.IContracts;
using Xamarin.Forms;

namespace LotteryBox.Data.Core.Classes
{
    /// <summary>
    /// The jackpot games' draws on CloudKit, by their history record type, read by the iOS head's history readers
    /// </summary>
    public class CloudKitJackpotDatabase
    {
        public const string KGermanyEuroJackpots = "EuroJackpotHistory";
        public const string KLUCKYFORLIFE = "LuckyForLifeHistory";
        public const string KMEGAMILLIONS = "MegaMillionsHistory";
        public const string KMISSOURISHOWME = "MissouriShowMeCashHistory";

        /// <summary>
        /// NewInstance gives a new reader on each call, not DependencyService's shared one.
        /// </summary>
        static T Reader<T>() where T : class => DependencyService.Get<T>(DependencyFetchTarget.NewInstance);

        /// <summary>
        /// The game's draws on fromDate and after (every draw when all is set), newest first, as a list of the game's
        /// past-result model. The day of week and the prize record are not needed to read the draws.
        /// </summary>
        public async Task<IEnumerable> GetRecordsByDateMillisecondsAsync(string recordType, DateTime fromDate, int dayOfWeek, bool all, string prizeRecordType)
        {
            // Null records count as none. A draw with no date is dropped unless all is set, since
            // null never compares as at or after fromDate. A draw dated exactly fromDate is kept.
            List<T> From<T>(IEnumerable<T> records, Func<T, DateTime?> drawDate) =>
                (records ?? Enumerable.Empty<T>()).Where(r => all || drawDate(r) >= fromDate).OrderByDescending(drawDate).ToList();

            // The matched record type picks the reader; each result is a list of that reader's own
            // record type.
            switch (recordType)
            {
                case KGermanyEuroJackpots: return From(await Reader<IEuroJackpotHistoryCloudKit>().GetAll(), r => r.DrawDate);
                case KLUCKYFORLIFE: return From(await Reader<ILuckyForLifeHistoryCloudKit>().GetAll(), r => r.DrawDate);
                case KMEGAMILLIONS: return From(await Reader<IMegaMillionsHistoryCloudKit>().GetAll(), r => r.DrawDate);
                case KMISSOURISHOWME: return From(await Reader<IMissouriShowMeCashHistoryCloudKit>().GetMissouriShowMeCashHistory(null), r => r.DrawDate);
                // An unknown record type gives null, not an empty list, so callers must check for
                // null.
                default: return null;
            }
        }
    }

    /// <summary>
    /// The prize records of the jackpot games on CloudKit
    /// </summary>
    public static class CloudKitDatabase
    {
        public const string KEuroJackpotPrize = "EuroJackpotPrize";
        public const string KGBLotteryPrize = "GBLotteryPrize";
        public const string KMegaPrize = "MegaMillionsPrize";
        public const string KMISSOURIPRIZE = "MissouriPrize";
    }
}
