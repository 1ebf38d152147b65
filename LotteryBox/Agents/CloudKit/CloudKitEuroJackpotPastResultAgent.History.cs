/*
 * Four agents turn their stored CloudKit draws into results-list rows the same way. Every draw
 * becomes a game result and then a HistoryItem made with false, in the input's order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents.CloudKit
{
    // The stored draws as the results list shows them

    public partial class CloudKitEuroJackpotPastResultAgent
    {
        /// <summary>
        /// The conversion runs synchronously and is wrapped in a completed task so it fits an
        /// awaited step. An empty list gives an empty list, and a null list throws when Select
        /// runs.
        /// </summary>
        Task<List<HistoryItem>> ConvertToHistoryItemsAsync(List<CloudKitEuroJackpotPastResult> pastResults) =>
            Task.FromResult(pastResults.Select(r => r.ToGameResult().ToHistoryItem(false)).ToList());
    }

    public partial class CloudKitLuckyForLifePastResultAgent
    {
        Task<List<HistoryItem>> ConvertToHistoryItemsAsync(List<CloudKitLuckyForLifePastResult> pastResults) =>
            Task.FromResult(pastResults.Select(r => r.ToGameResult().ToHistoryItem(false)).ToList());
    }

    public partial class CloudKitMegaMillionsPastResultAgent
    {
        /// <summary>
        /// Mega Millions draws are converted with the same call chain and flag as the other three
        /// games.
        /// </summary>
        Task<List<HistoryItem>> ConvertToHistoryItemsAsync(List<CloudKitMegaMillionsPastResult> pastResults) =>
            Task.FromResult(pastResults.Select(r => r.ToGameResult().ToHistoryItem(false)).ToList());
    }

    public partial class CloudKitMissouriShowMeCashPastResultAgent
    {
        Task<List<HistoryItem>> ConvertToHistoryItemsAsync(List<CloudKitMissouriShowMeCashPastResult> pastResults) =>
            Task.FromResult(pastResults.Select(r => r.ToGameResult().ToHistoryItem(false)).ToList());
    }
}
