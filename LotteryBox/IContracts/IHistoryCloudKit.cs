using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LotteryBox.Data.Models;

namespace LotteryBox.IContracts
{
    // The CloudKit readers of each game's past draws: the iOS head implements them, the shared code fetches them
    // with DependencyService.Get<T>(). A drawDate of null asks for every draw.

    public interface IPowerballHistoryCloudKit
    {
        /// <summary>The draws after drawDate, oldest first</summary>
        Task<List<CloudKitPowerballPastResult>> GetPowerballHistory(DateTime? drawDate);
    }

    /// <summary>
    /// Passing the date of the newest draw already stored returns only the draws after it; null
    /// fetches all.
    /// </summary>
    public interface INewYorkLottoHistoryCloudKit
    {
        /// <summary>The draws after drawDate, oldest first</summary>
        Task<List<CloudKitNewYorkLottoPastResult>> GetNewYorkLottoHistory(DateTime? drawDate);
    }

    public interface INorthCarolinaCash5HistoryCloudKit
    {
        /// <summary>The draws after drawDate, oldest first</summary>
        Task<List<CloudKitNorthCarolinaCash5PastResult>> GetNorthCarolinaCash5History(DateTime? drawDate);
    }

    public interface IMissouriShowMeCashHistoryCloudKit
    {
        /// <summary>The draws after drawDate, oldest first</summary>
        Task<List<CloudKitMissouriShowMeCashPastResult>> GetMissouriShowMeCashHistory(DateTime? drawDate);
    }

    /// <summary>
    /// Unlike the four readers above, these filter to drawDate's day and return newest first, so
    /// code that handles several games cannot share one loop over the lists.
    /// </summary>
    public interface IMissouriLottoHistoryCloudKit
    {
        /// <summary>The draws of drawDate's day, else every draw, newest first</summary>
        Task<List<CloudKitMissourriLottoPastResult>> GetAll(DateTime? drawDate = null);
    }

    public interface IMegaMillionsHistoryCloudKit
    {
        /// <summary>The draws of drawDate's day, else every draw, newest first</summary>
        Task<List<CloudKitMegaMillionsPastResult>> GetAll(DateTime? drawDate = null);
    }

    public interface IEuroJackpotHistoryCloudKit
    {
        /// <summary>The draws of drawDate's day, else every draw, newest first</summary>
        Task<List<CloudKitEuroJackpotPastResult>> GetAll(DateTime? drawDate = null);
    }

    public interface ILuckyForLifeHistoryCloudKit
    {
        /// <summary>The draws of drawDate's day, else every draw, newest first</summary>
        Task<List<CloudKitLuckyForLifePastResult>> GetAll(DateTime? drawDate = null);
    }

    /// <summary>
    /// These readers share GetRecordsAsync as the method name; the date and order rules above are
    /// not stated for them.
    /// </summary>
    public interface ICAFantasy5HistoryCloudKit
    {
        Task<List<CloudKitCAFantasy5PastResult>> GetRecordsAsync(DateTime? drawDate = null);
    }

    public interface ICASuperLottoHistoryCloudKit
    {
        Task<List<CloudKitCASuperLottoPastResult>> GetRecordsAsync(DateTime? drawDate = null);
    }

    public interface ICADailyDerbyHistoryCloudKit
    {
        Task<List<CloudKitCADailyDerbyPastResult>> GetRecordsAsync(DateTime? drawDate = null);
    }

    public interface ICash4LifeHistoryCloudKit
    {
        Task<List<CloudKitCash4LifePastResult>> GetRecordsAsync(DateTime? drawDate = null);
    }

    // Implemented by the iOS head; the shared code calls none of their members.

    public interface ITexasLottoHistoryCloudKit
    {
    }

    public interface IGameCloudKit
    {
    }

    public interface ISubscriptionCloudKit
    {
    }
}
