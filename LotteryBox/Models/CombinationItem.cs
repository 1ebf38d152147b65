/*
 * Describes a lottery ball, a combination of balls or a custom collection, depending on which
 * properties the caller fills. The parameterless constructor leaves everything at defaults except
 * the collection properties that have initializers. So AllCombinationNumbers, Colours and
 * OppositeColours start null, while AllPickNumbers, SubCombinationBalls and the two hash sets
 * start empty. The second constructor stores the game and the match balls, which are read-only
 * afterwards, and turns each group of numbers it gets into a child item in SubCombinationBalls.
 * Those children are built with the parameterless constructor, so their own GameInfo and
 * MatchBalls stay null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Data.Extensions;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Validation;
using LotteryKit;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// Combination Item - used with adding winning combinations 
    /// </summary>
    public partial class CombinationItem : ValidatableBase
    {
        /// <summary>
        /// Backing fields for the first six properties; their setters only store the value and
        /// raise no change notification of their own.
        /// </summary>
        int _Id;
        string _BallNumber;
        string _FillColor;
        bool _IsEnabled;
        bool _IsMegaPoolNumber;
        bool _IsVisible;


        public CombinationItem()
        {
        }

        public int Id { get => _Id; set => _Id = value; }
        public string BallNumber { get => _BallNumber; set => _BallNumber = value; }
        public Color BallColor { get; set; }
        public Color TextColor { get; set; }
        public string FillColor { get => _FillColor; set => _FillColor = value; }
        public bool IsEnabled { get => _IsEnabled; set => _IsEnabled = value; }
        public bool IsMegaPoolNumber { get => _IsMegaPoolNumber; set => _IsMegaPoolNumber = value; }
        public bool IsVisible { get => _IsVisible; set => _IsVisible = value; }

        #region A ball of a pick page

        public int Number { get; set; }

        public bool IsSelected { get; set; }

        public bool IsShowTickMark { get; set; }

        public string GameName { get; set; }

        public int GameId { get; set; }

        public int GameTemplateId { get; set; }

        public BallColour SelectedColour { get; set; }

        public List<BallColour> Colours { get; set; }

        public List<BallColour> OppositeColours { get; set; }

        #endregion

        #region A combination: its balls and their sum

        public List<CombinationItem> AllPickNumbers { get; set; } = new List<CombinationItem>();

        public List<int> AllCombinationNumbers { get; set; }

        public int TotalSum { get; set; }

        public CombinationType CombinationType { get; set; }

        #endregion

        #region A custom collection: its combinations, one item each

        /// <summary>
        /// A null collection adds no children. For each group the combination type comes from the
        /// game's type, and with no game it falls back to CombinationType.Combination. A child's
        /// BallNumber is its combination's ball numbers joined with ", ", so two groups give two
        /// children, each showing only its own numbers.
        /// </summary>
        public CombinationItem(GameDetailInfo gameInfo, BallSet ball = null, IEnumerable<IEnumerable<Number>> collection = null)
        {
            GameInfo = gameInfo;
            MatchBalls = ball;
            foreach (var balls in collection ?? Enumerable.Empty<IEnumerable<Number>>())
            {
                // Each group is wrapped in a one-element array, so every Combination is built from
                // exactly one group of numbers.
                var combination = new Combination(new[] { balls }, gameInfo?.Type.ToCombinationType() ?? CombinationType.Combination);
                SubCombinationBalls.Add(new CombinationItem
                {
                    Combination = combination,
                    BallNumber = string.Join(", ", combination.Balls.Select(b => b.BallNumber))
                });
            }
        }

        public GameDetailInfo GameInfo { get; }

        public BallSet MatchBalls { get; }

        public Combination Combination { get; set; }

        public ObservableCollection<CombinationItem> SubCombinationBalls { get; } = new ObservableCollection<CombinationItem>();

        /// <summary>
        /// Main and mega ball items are kept in separate sets; adding an item the set already holds
        /// leaves the set unchanged.
        /// </summary>
        public HashSet<CombinationItem> MainBagCombinationBalls { get; } = new HashSet<CombinationItem>();

        public HashSet<CombinationItem> MegaBallCombinationBalls { get; } = new HashSet<CombinationItem>();

        #endregion

        /// <summary>How the simulated draw shows the ball: a main ball or a power ball</summary>
        public NumberState DefaultNumberState { get; set; }
    }
}
