using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using LotteryBox.Models;

namespace LotteryBox.IContracts
{
    /// <summary>The statistics page: builds the frequency tables of the past draws</summary>
    public interface IStatistics
    {
        /// <summary>
        /// Both builders fill the DataTable passed in from the same list of past draws.
        /// </summary>
        Task BuildNumberFrequencyTable(DataTable dt, List<HistoryItem> draws);

        Task BuildMultiplierFrequencyTable(DataTable dt, List<HistoryItem> draws);
    }
}
