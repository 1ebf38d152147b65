using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.Platform
{
    /// <summary>The current information of a game, as the store's game rules give it</summary>
    public class LotteryApiService
    {
        public static LotteryApiService Instance { get; } = new LotteryApiService();

        /// <summary>
        /// Reads from the local database and makes no network call.
        /// </summary>
        public Task<GameInfo> GetCurrentGameInfo(int gameType) => App.Database.GetGameInfo(gameType);
    }
}
