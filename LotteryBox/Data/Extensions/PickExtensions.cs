using System.Collections.Generic;
using System.Collections.ObjectModel;
using LotteryBox.Data.Enums;
using LotteryBox.Enums;

namespace LotteryBox.Data.Extensions
{
    /// <summary>
    /// GetPath uses the member's name as is: a member X gives "Sounds/X.mp3".
    /// </summary>
    public static class PickExtensions
    {
        /// <summary>
        /// Copies the items, so later changes to the source are not seen. Null items throw
        /// ArgumentNullException.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items) => new ObservableCollection<T>(items);

        /// <summary>The kind of combination a game's custom collections hold: guesses for a guessing game, else plain combinations</summary>
        public static CombinationType ToCombinationType(this GameType gameType) =>
            gameType == GameType.DailyKiniguess ? CombinationType.PredictCombination : CombinationType.Combination;

        /// <summary>The sound file of a collection page's sound</summary>
        public static string GetPath(this AudioItemEnums sound) => "Sounds/" + sound + ".mp3";
    }
}
