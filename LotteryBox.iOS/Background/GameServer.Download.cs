using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LotteryBox.Agents.CloudKit;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Services;

namespace LotteryBox.iOS
{
    public partial class GameServer
    {
        /// <summary>
        /// The download reports through this server's OnSuccess and OnCancelled, so it reaches
        /// whoever subscribed to Success and Cancelled.
        /// </summary>
        public IDownloadTask CreateDownloadTask(CancellationToken cancellationToken) => new GameDownloadTask(OnSuccess, OnCancelled, cancellationToken);

        partial class GameDownloadTask
        {
            /// <summary>
            /// Asks CloudKit for each game's draws after the latest stored one, stores them, and gives them as game results
            /// (the other four games through their agents, which store the new draws; Show Me Cash's agent fetches all its draws again)
            /// </summary>
            static async Task<List<GameResultItem>> DownloadGameResults()
            {
                // Only the first four games add results to this list. The agents below store their
                // draws but add nothing to it.
                var games = new List<GameResultItem>();
                // The awaits run one after another, so the first failure skips every later game,
                // and Start reports the whole download as cancelled.
                games.AddRange((await new CloudKitPowerballService().UpdatePowerballPastResults()).Select(r => r.ToGameResult()));
                games.AddRange((await new CloudKitNewYorkLottoService().UpdateNewYorkLottoPastResults()).Select(r => r.ToGameResult()));
                games.AddRange((await new CloudKitNorthCarolinaCash5Service().UpdateNorthCarolinaCash5PastResults()).Select(r => r.ToGameResult()));
                games.AddRange((await new CloudKitMissourriLottoService().UpdateMissourriLottoPastResults()).Select(r => r.ToGameResult()));
                await new CloudKitMegaMillionsPastResultAgent().GetPastResultItemsAsync(false);
                await new CloudKitMissouriShowMeCashPastResultAgent().GetPastResultItemsAsync(true);
                await new CloudKitLuckyForLifePastResultAgent().GetPastResultItemsAsync(false);
                await new CloudKitEuroJackpotPastResultAgent().GetPastResultItemsAsync(false);
                return games;
            }
        }
    }
}
