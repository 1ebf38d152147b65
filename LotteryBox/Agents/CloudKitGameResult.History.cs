using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public partial class CloudKitGameResult
    {
        /// <summary>True when the draw is already kept among the lottery results of its game</summary>
        async Task<bool> CheckExistingInHistoryAndUserNumber(GameResultItem result) =>
            (await App.Database.GetLotteryResult(result.GameType))?.Any(r => r.DrawDate.Date == result.DrawDate.Date) == true;
    }
}
