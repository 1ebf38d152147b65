/*
 * A game's current draw as a SQLite row keyed by Id. CloudKitGame fills it with Id and GameId both
 * set to the game type. ToHistoryItem turns the row into the HistoryItem the lists show.
 * ConvertToHistoryItem is that call with no prize and not in the bet bucket.
 */
using System;

using LotteryBox.Models;
using SQLite;

namespace LotteryBox.Data.Models
{
    public class CurrentResult
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string CloudKitRecordId { get; set; }

        public int GameId { get; set; }

        public DateTime DrawDate { get; set; }

        public string DrawnNumbers { get; set; }

        public string PlacePickNumbers { get; set; }

        public string PowerPlay { get; set; }

        public string Number6 { get; set; }

        public string Number7 { get; set; }

        public string WinningLocations { get; set; }

        public string Jackpot { get; set; }

        public int Matched { get; set; }

        /// <summary>The draw date under the name that the current-result agents set</summary>
        [Ignore]
        public DateTime Draw { get => DrawDate; set => DrawDate = value; }

        public HistoryItem ConvertToHistoryItem() => ToHistoryItem(0, false);

        /// <summary>The result as the lists show it: its drawn numbers (space separated) as balls, and the prize won when there is one</summary>
        public HistoryItem ToHistoryItem(int prize, bool isInBetBucket)
        {
            // The split uses spaces, commas and hyphens and drops empty pieces, so "5, 12-33"
            // gives the three balls 5, 12 and 33. A null DrawnNumbers gives no balls.
            var balls = (DrawnNumbers ?? string.Empty).Split(new[] { ' ', ',', '-' }, StringSplitOptions.RemoveEmptyEntries);
            // A position past the end gives null instead of throwing. With three balls,
            // BallNumber4 to BallNumber6 stay null, and HasBallNumber5 and HasBallNumber6 are
            // false.
            string Ball(int index) => index < balls.Length ? balls[index] : null;
            // A positive prize replaces the jackpot text, so a prize of 500 shows "500". A zero or
            // negative prize keeps Jackpot. HasPowerplay is false when PowerPlay is null or empty.
            return new HistoryItem
            {
                GameType = GameId,
                DrawDate = DrawDate,
                BallNumber1 = Ball(0),
                BallNumber2 = Ball(1),
                BallNumber3 = Ball(2),
                BallNumber4 = Ball(3),
                BallNumber5 = Ball(4),
                BallNumber6 = Ball(5),
                HasBallNumber5 = balls.Length > 4,
                HasBallNumber6 = balls.Length > 5,
                PowerPlayNumber = PowerPlay,
                HasPowerplay = !string.IsNullOrEmpty(PowerPlay),
                Number6 = Number6,
                Number7 = Number7,
                WinningLocations = WinningLocations,
                JackpotAmount = prize > 0 ? prize.ToString() : Jackpot,
                IsInBetBucket = isInBetBucket
            };
        }
    }
}
