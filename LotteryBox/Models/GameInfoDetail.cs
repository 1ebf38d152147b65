using System;

namespace LotteryBox.Models
{
    /// <summary>A game and its draw date, as a pool's manager entry names it</summary>
    public class GameInfoDetail
    {
        /// <summary>
        /// GameId and Name are set separately, and nothing here keeps them in step.
        /// </summary>
        public int GameId { get; set; }
        public DateTime GameDate { get; set; }
        public string Name { get; set; }
    }
}
