using System.Collections.Generic;
using LotteryBox.Models;

namespace LotteryBox.Data.Services
{
    /// <summary>
    /// What the app holds while it runs: each game's results loaded this session
    /// </summary>
    public class Status
    {
        public static Status Instance { get; } = new Status();

        public GameResultsStore PowerballStore { get; } = new GameResultsStore();
    }

    public class GameResultsStore
    {
        public List<HistoryItem> LiveResultsData { get; } = new List<HistoryItem>();
    }
}
