/*
 * Holds one drawn ball, with its number and colour as strings, for data binding; each write-only
 * setter raises PropertyChanged only when the value changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LotteryBox.Models
{
    public class WinningItem : INotifyPropertyChanged
    {
        private string _BallNumber;
        private string _BallColor;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Events go through this protected virtual method, so a subclass can override it to
            // react to every change.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Parameterless so the object can be built with an object initializer; both fields start
        /// as null.
        /// </summary>
        public WinningItem() { }

        public string BallNumber
        {
            set {
                if (_BallNumber != value)
                {
                    _BallNumber = value;
                    OnPropertyChanged(nameof(BallNumber));
                }
            }
        }

        public string BallColor
        {
            set
            {
                if (_BallColor != value)
                {
                    _BallColor = value;
                    OnPropertyChanged(nameof(BallColor));
                }
            }
        }
    }
}
