using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using Xamarin.Forms;

namespace LotteryBox.Services
{
    /// <summary>
    /// The CloudKit reading that the old app did itself and this one leaves to the iOS head's history readers: the draws
    /// after drawDate (every draw when it is null), oldest first. Each read takes a new reader.
    /// </summary>
    public static class FunctionalityAvailableInOldApp
    {
        /// <summary>
        /// NewInstance makes DependencyService build a fresh reader on every call instead of
        /// handing back a shared one.
        /// </summary>
        static T Reader<T>() where T : class => DependencyService.Get<T>(DependencyFetchTarget.NewInstance);

        public static class CloudKitPowerballService
        {
            public static Task<List<CloudKitPowerballPastResult>> GetPowerballPastResults(DateTime? drawDate) =>
                Reader<IPowerballHistoryCloudKit>().GetPowerballHistory(drawDate);
        }

        public static class CloudKitNewYorkLottoService
        {
            public static Task<List<CloudKitNewYorkLottoPastResult>> GetNewYorkLottoPastResults(DateTime? drawDate) =>
                Reader<INewYorkLottoHistoryCloudKit>().GetNewYorkLottoHistory(drawDate);
        }

        public static class CloudKitNorthCarolinaCash5Service
        {
            public static Task<List<CloudKitNorthCarolinaCash5PastResult>> GetNorthCarolinaCash5PastResults(DateTime? drawDate) =>
                Reader<INorthCarolinaCash5HistoryCloudKit>().GetNorthCarolinaCash5History(drawDate);
        }

        public static class CloudKitMissourriLottoService
        {
            /// <summary>
            /// This reader returns every draw, so the filtering happens here. Only draws strictly
            /// after drawDate are kept, oldest first. When drawDate is null, all draws are kept. A
            /// null from GetAll is returned as null.
            /// </summary>
            public static async Task<List<CloudKitMissourriLottoPastResult>> GetMissourriLottoPastResults(DateTime? drawDate) =>
                (await Reader<IMissouriLottoHistoryCloudKit>().GetAll())?.Where(r => drawDate == null || r.DrawDate > drawDate).OrderBy(r => r.DrawDate).ToList();
        }

        // The iOS head reads no Texas draws (its Texas Lotto reader keeps none, and there is no Texas Two Step reader).
        public static class CloudKitTexasLottoService
        {
            /// <summary>
            /// Always an empty list, so an update for this game fetches and stores nothing.
            /// </summary>
            public static Task<List<CloudKitTexasLottoPastResult>> GetTexasLottoPastResults(DateTime? drawDate) =>
                Task.FromResult(new List<CloudKitTexasLottoPastResult>());
        }

        public static class CloudKitTexasTwoStepService
        {
            /// <summary>
            /// Always an empty list, so an update for this game fetches and stores nothing.
            /// </summary>
            public static Task<List<CloudKitTexasTwoStepPastResult>> GetTexasTwoStepPastResults(DateTime? drawDate) =>
                Task.FromResult(new List<CloudKitTexasTwoStepPastResult>());
        }
    }
}
