using LotteryBox.Models;

namespace LotteryBox.ViewModels.Generic
{
    /// <summary>The base of the view models that check a game's combinations: the game, the combination checked,
    /// the index of the combination being compared and how many balls must match to count</summary>
    public class CombinationCheckViewModelBase : ViewModelBase
    {
        /// <summary>
        /// The game is fixed at construction; the other settings can change later.
        /// </summary>
        public CombinationCheckViewModelBase(PurchaseItem game)
        {
            Game = game;
        }

        public PurchaseItem Game { get; }

        public string[] FirstCombination { get; set; }

        public int ItemIndex { get; set; }

        /// <summary>
        /// By default a combination counts once three balls match.
        /// </summary>
        public int MinBallsToMatch { get; set; } = 3;

        public string MinPrizeCaption { get; set; } = "Min prize";
    }
}
