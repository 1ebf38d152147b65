namespace LotteryBox.Models
{
    /// <summary>A check kept in the history: the checked numbers, the draw, what they won</summary>
    public interface IPoolHistory
    {
        /// <summary>
        /// The id is get-only through this interface; the name is the only property callers can
        /// reassign.
        /// </summary>
        int idPoolHistory { get; }

        string PoolHistoryName { get; set; }

        /// <summary>The votes of the draws checked for this pool (the numbers), growing the chart to fit them</summary>
        PoolVotes Add(ref double chartHeight);

        /// <summary>The draws left of the pool's 360</summary>
        int PercentageLeftover();
    }
}
