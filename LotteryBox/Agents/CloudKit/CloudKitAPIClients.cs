/*
 * Gives the agents one GetDrawResults call per game. Each call awaits the matching CloudKit
 * service of FunctionalityAvailableInOldApp, passing it the latest draw date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Services;

namespace LotteryBox.Agents.CloudKit
{
    // The agents' CloudKit clients: the draws after latestDrawDate (every draw when it is null), read by the iOS head's
    // history readers, which fetch every page of the query.

    public static class CloudKitPowerballAPIClient
    {
        /// <summary>
        /// Hands back whatever the Powerball service returns for latestDrawDate, awaited and passed
        /// on unchanged.
        /// </summary>
        public static async Task<IEnumerable<CloudKitPowerballPastResult>> GetDrawResults(int pageCount, DateTime? latestDrawDate) =>
            await FunctionalityAvailableInOldApp.CloudKitPowerballService.GetPowerballPastResults(latestDrawDate);
    }

    public static class CloudKitNewYorkLottoAPIClient
    {
        /// <summary>
        /// The New York Lotto draws come from its own service in the same way, so each game's query
        /// stays separate.
        /// </summary>
        public static async Task<IEnumerable<CloudKitNewYorkLottoPastResult>> GetDrawResults(int pageCount, DateTime? latestDrawDate) =>
            await FunctionalityAvailableInOldApp.CloudKitNewYorkLottoService.GetNewYorkLottoPastResults(latestDrawDate);
    }

    public static class CloudKitNorthCarolinaCash5APIClient
    {
        /// <summary>
        /// The North Carolina Cash 5 query follows the same pattern: the date goes to the game's
        /// own service method.
        /// </summary>
        public static async Task<IEnumerable<CloudKitNorthCarolinaCash5PastResult>> GetDrawResults(int pageCount, DateTime? latestDrawDate) =>
            await FunctionalityAvailableInOldApp.CloudKitNorthCarolinaCash5Service.GetNorthCarolinaCash5PastResults(latestDrawDate);
    }

    public static class CloudKitMissouriLottoAPIClient
    {
        /// <summary>
        /// The service, its method and the result model are spelled MissourriLotto, while this
        /// client is spelled MissouriLotto. Renaming either side means matching the other.
        /// </summary>
        public static async Task<IEnumerable<CloudKitMissourriLottoPastResult>> GetDrawResults(int pageCount, DateTime? latestDrawDate) =>
            await FunctionalityAvailableInOldApp.CloudKitMissourriLottoService.GetMissourriLottoPastResults(latestDrawDate);
    }
}
