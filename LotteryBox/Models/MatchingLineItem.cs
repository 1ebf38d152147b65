/*
 * Extends HistoryItem with the result of checking one line against a draw: what matched, the
 * prize, a jackpot flag, messages, and a color for each of six balls, the bonus number and the
 * race time. The colors, the flag and the messages have backing fields, and their setters call the
 * inherited OnPropertyChanged only on a change. Matched, Match, NumberMatch, NumberChoices, Prize
 * and AdditionalInfo are plain auto-properties, so changing them after the item is bound sends no
 * notification.
 */
using SQLite;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class MatchingLineItem : HistoryItem
    {
        private bool _IsJackPotHit;
        private string _MatchMessage;
        private string _JackpotMatchMessage;
        /// <summary>
        /// There is one Color field per ball slot, plus the bonus number and the race time. Color
        /// is a value type, so the != checks in the setters compare by value, and a field never
        /// assigned holds default(Color).
        /// </summary>
        private Color _RaceTimeColor, _BallNumber1Color, _BallNumber2Color, _BallNumber3Color, _BallNumber4Color, _BallNumber5Color, _BallNumber6Color, _BonusNumberColor;

        /// <summary>What the numbers matched ("4 of 6", "3 and the POWERPLAY") and the matched and chosen numbers</summary>
        public string Matched { get; set; }
        public string Match { get; set; }
        public string NumberMatch { get; set; }
        public string NumberChoices { get; set; }
        public string Prize { get; set; }
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The property names here are passed as string literals, so a renamed property needs its
        /// literal updated or bindings stop refreshing.
        /// </summary>
        public Color RaceTimeColor
        {
            set
            {
                if (_RaceTimeColor != value)
                {
                    _RaceTimeColor = value;
                    OnPropertyChanged("RaceTimeColor");
                }
            }
        }

        public Color BallNumber1Color
        {
            set
            {
                if (_BallNumber1Color != value)
                {
                    _BallNumber1Color = value;
                    OnPropertyChanged("BallNumber1Color");
                }
            }
        }

        public Color BallNumber2Color
        {
            set
            {
                if (_BallNumber2Color != value)
                {
                    _BallNumber2Color = value;
                    OnPropertyChanged("BallNumber2Color");
                }
            }
        }

        public Color BallNumber3Color
        {
            set
            {
                if (_BallNumber3Color != value)
                {
                    _BallNumber3Color = value;
                    OnPropertyChanged("BallNumber3Color");
                }
            }
        }

        public Color BallNumber4Color
        {
            set
            {
                if (_BallNumber4Color != value)
                {
                    _BallNumber4Color = value;
                    OnPropertyChanged("BallNumber4Color");
                }
            }
        }

        public Color BallNumber5Color
        {
            set
            {
                if (_BallNumber5Color != value)
                {
                    _BallNumber5Color = value;
                    OnPropertyChanged("BallNumber5Color");
                }
            }
        }

        public Color BallNumber6Color
        {
            set
            {
                if (_BallNumber6Color != value)
                {
                    _BallNumber6Color = value;
                    OnPropertyChanged("BallNumber6Color");
                }
            }
        }

        public Color BonusNumberColor
        {
            set
            {
                if (_BonusNumberColor != value)
                {
                    _BonusNumberColor = value;
                    OnPropertyChanged("BonusNumberColor");
                }
            }
        }

        /// <summary>
        /// Like the other backed setters, assigning the current value raises no event; for example,
        /// setting false on a fresh item raises no IsJackPotHit event.
        /// </summary>
        public bool IsJackPotHit
        {
            set
            {
                if (_IsJackPotHit != value)
                {
                    _IsJackPotHit = value;
                    OnPropertyChanged("IsJackPotHit");
                }
            }
        }

        public string MatchMessage
        {
            set
            {
                if (_MatchMessage != value)
                {
                    _MatchMessage = value;
                    OnPropertyChanged("MatchMessage");
                }
            }
        }

        /// <summary>
        /// Kept separate from MatchMessage, so a line can carry both a regular message and a
        /// jackpot message.
        /// </summary>
        public string JackpotMatchMessage
        {
            set
            {
                if (_JackpotMatchMessage != value)
                {
                    _JackpotMatchMessage = value;
                    OnPropertyChanged("JackpotMatchMessage");
                }
            }
        }
    }
}
