using System;
using System.Collections.Generic;

namespace LotteryBox.Models
{
    /// <summary>A color a ball of a game can have</summary>
    public class BallColour
    {
        public string Colour { get; set; }
    }

    /// <summary>
    /// The rule of one ball number of a game: its colors and the colors whose balls go with it when it is picked
    /// </summary>
    public class RuleNotation
    {
        public List<BallColour> Colours { get; set; }

        public List<BallColour> OppositeColours { get; set; }

        /// <summary>Raised when the rule is applied or lifted: the pick pages start over</summary>
        public event EventHandler OnIsAppliedChanged;
    }
}
