/*
 * Holds an in-memory list of live results, starting empty.
 */
using System.Collections.Generic;
using LotteryBox.Models;

namespace LotteryBox.Data.Services
{
    public class GameResultsStore
    {
        public List<HistoryItem> LiveResultsData { get; } = new List<HistoryItem>();
    }
}
