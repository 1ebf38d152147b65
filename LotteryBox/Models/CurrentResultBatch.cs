using System;
using LotteryBox.Data.Models;

namespace LotteryBox.Models
{
    /// <summary>
    /// The games whose current result the agents read from the stored CloudKit Game records (GameType numbers, the Texas games after them)
    /// </summary>
    public enum Game
    {
        /// <summary>
        /// These take their numbers from GameType, so a cast between the two enums keeps the game.
        /// </summary>
        Powerball = Data.Enums.GameType.Powerball,
        NewYorkLotto = Data.Enums.GameType.NewYorkLotto,
        /// <summary>
        /// Fixed numbers; ToInt returns them unchanged.
        /// </summary>
        TexasLotto = 32,
        TexasTwoStep = 33
    }

    public static class GameExtensions
    {
        public static int ToInt(this Game game) => (int)game;
    }
}

namespace LotteryBox.Agents
{
    /// <summary>
    /// A game's latest draw as a stored CloudKit Game record holds it
    /// </summary>
    public class BatchData
    {
        public string CloudKitReference { get; set; }

        public DateTime DrawDate { get; set; }

        public string WinningNumbers { get; set; }

        public string Multiplier { get; set; }

        /// <summary>
        /// Copies the four record fields as they are; a null game throws.
        /// </summary>
        public static BatchData From(CloudKitGame game) => new BatchData
        {
            CloudKitReference = game.CloudKitRecordId,
            DrawDate = game.DrawDate,
            WinningNumbers = game.WinningNumbers,
            Multiplier = game.Multiplier
        };
    }

    public partial class PowerballCurrentResultAgent
    {
        /// <summary>
        /// All four agents map a record through BatchData.From, so one change there reaches every
        /// game.
        /// </summary>
        BatchData GetBatch(CloudKitGame game) => BatchData.From(game);
    }

    public partial class NewYorkLottoCurrentResultAgent
    {
        BatchData GetBatch(CloudKitGame game) => BatchData.From(game);
    }

    public partial class TexasLottoCurrentResultAgent
    {
        BatchData GetBatch(CloudKitGame game) => BatchData.From(game);
    }

    public partial class TexasTwoStepCurrentResultAgent
    {
        BatchData GetBatch(CloudKitGame game) => BatchData.From(game);
    }
}
