/*
 * Each game's static class gives its current-result id as the GameType value, and fills a
 * CurrentResult from one draw read through a CloudKit history reader that DependencyService
 * supplies. Mega Millions, Lucky for Life, EuroJackpot and Missouri Lotto take the first item of
 * GetAll. North Carolina Cash 5 and Show Me Cash take the last item of their history queried with
 * null. The chosen draw is converted to a GameResultItem and handed to Fill, which leaves the row
 * untouched when there is no draw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Agents
{
    // Each game's current result: the stored row (its id is the game's number) and how it is filled from the game's latest draw on CloudKit

    static class CurrentResultProperties
    {
        /// <summary>
        /// NewInstance builds a fresh reader on every call instead of the one DependencyService
        /// would cache and share.
        /// </summary>
        internal static T History<T>() where T : class => DependencyService.Get<T>(DependencyFetchTarget.NewInstance);

        /// <summary>Puts the latest draw into the current result: the main numbers, then the sixth and seventh</summary>
        internal static void Fill(CurrentResult currentResult, GameResultItem latest)
        {
            // A null draw comes from a null or empty history. Returning here keeps whatever the
            // row already held instead of clearing it.
            if (latest == null)
                return;
            currentResult.GameId = latest.GameType;
            currentResult.DrawDate = latest.DrawDate;
            // Null balls are skipped, so a game with fewer main balls gives a shorter text. For
            // example, 4, 17, null, 22, 31 gives "4 17 22 31".
            currentResult.DrawnNumbers = string.Join(" ", new[] { latest.Ball1, latest.Ball2, latest.Ball3, latest.Ball4, latest.Ball5 }.Where(b => b != null));
            // With a sixth ball, Number6 takes it and Number7 the first mega ball. Without one,
            // both mega balls move up into Number6 and Number7.
            currentResult.Number6 = latest.Ball6 ?? latest.MegaBall1;
            currentResult.Number7 = latest.Ball6 != null ? latest.MegaBall1 : latest.MegaBall2;
        }
    }

    public static class MegaMillionsPlusProperties
    {
        public static int GetCurrentResultId() => (int)GameType.MegaMillions;

        /// <summary>
        /// The first item of GetAll is treated as the latest draw. A null or empty list leaves the
        /// current result as it was.
        /// </summary>
        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<IMegaMillionsHistoryCloudKit>().GetAll())?.FirstOrDefault()?.ToGameResult());
    }

    public static class LuckyForLifePlusProperties
    {
        public static int GetCurrentResultId() => (int)GameType.LuckyForLife;

        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<ILuckyForLifeHistoryCloudKit>().GetAll())?.FirstOrDefault()?.ToGameResult());
    }

    public static class EuroJackpotProperties
    {
        public static int GetCurrentResultId() => (int)GameType.EuroJackpot;

        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<IEuroJackpotHistoryCloudKit>().GetAll())?.FirstOrDefault()?.ToGameResult());
    }

    public static class MissouriLottoProperties
    {
        /// <summary>
        /// The enum member is spelled MissourriLotto, so the id follows that value, not the class
        /// name.
        /// </summary>
        public static int GetCurrentResultId() => (int)GameType.MissourriLotto;

        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<IMissouriLottoHistoryCloudKit>().GetAll())?.FirstOrDefault()?.ToGameResult());
    }

    public static class NorthCarolinaCash5Properties
    {
        public static int GetCurrentResultId() => (int)GameType.NorthCarolinaCash5;

        /// <summary>
        /// Here the latest draw is the last item of the history queried with a null date, the
        /// opposite end from the GetAll games.
        /// </summary>
        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<INorthCarolinaCash5HistoryCloudKit>().GetNorthCarolinaCash5History(null))?.LastOrDefault()?.ToGameResult());
    }

    public static class MissouriShowMeCashProperties
    {
        public static int GetCurrentResultId() => (int)GameType.MOShowMeCash;

        /// <summary>
        /// Show Me Cash also takes the last item of its null-date history, like North Carolina Cash
        /// 5.
        /// </summary>
        public static async Task GetCurrentWinningNumbersAsync(CurrentResult currentResult) =>
            CurrentResultProperties.Fill(currentResult, (await CurrentResultProperties.History<IMissouriShowMeCashHistoryCloudKit>().GetMissouriShowMeCashHistory(null))?.LastOrDefault()?.ToGameResult());
    }
}
