/*
 * Bindable model of one quick-pick line. It holds up to six main ball numbers and two extra balls
 * as text, flags for which optional slots the game uses, and colours. For race games it also holds
 * a race time and three horse names. Backed setters store a value only when it differs and raise
 * nothing. Change events come only from the protected OnPropertyChanged, so only this class or a
 * subclass can raise them. A small internal Race type pairs a horses string with a time.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class QuickPickItem : INotifyPropertyChanged
    {
        private int _Id;
        private string _BallNumber1, _BallNumber2, _BallNumber3, _BallNumber4, _BallNumber5, _BallNumber6, _MegaBallNumber, _MegaBallNumber2;
        private string _GameType;
        private bool _HasMegaBall1, _HasMegaBall2, _HasBallNumber6, _HasBallNumber5;
        private string _RaceTime, _Horse1Name, _Horse2Name, _Horse3Name;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Uses a null-conditional invoke, so nothing happens when no handler is attached; because
        /// it is protected, outside code cannot call it.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public Color SymbolForeground { set; get; }

        public int Id
        {
            set
            {
                if (_Id != value)
                    _Id = value;
            }
            get { return _Id; }
        }

        /// <summary>
        /// Ball numbers are strings stored as given, e.g. "07" stays "07"; nothing checks that they
        /// are numeric.
        /// </summary>
        public string BallNumber1
        {
            set
            {
                if (_BallNumber1 != value)
                    _BallNumber1 = value;
            }
            get { return _BallNumber1; }
        }

        public string BallNumber2
        {
            set
            {
                if (_BallNumber2 != value)
                    _BallNumber2 = value;
            }
            get { return _BallNumber2; }
        }

        public string BallNumber3
        {
            set
            {
                if (_BallNumber3 != value)
                    _BallNumber3 = value;
            }
            get { return _BallNumber3; }
        }

        public string BallNumber4
        {
            set
            {
                if (_BallNumber4 != value)
                    _BallNumber4 = value;
            }
            get { return _BallNumber4; }
        }

        public string BallNumber5
        {
            set
            {
                if (_BallNumber5 != value)
                    _BallNumber5 = value;
            }
            get { return _BallNumber5; }
        }

        public string BallNumber6
        {
            set
            {
                if (_BallNumber6 != value)
                    _BallNumber6 = value;
            }
            get { return _BallNumber6; }
        }

        /// <summary>
        /// The two extra-ball values pair with HasMegaBall1 and HasMegaBall2, but the flags are set
        /// independently, and nothing ties them to whether these strings are filled.
        /// </summary>
        public string MegaBallNumber
        {
            set
            {
                if (_MegaBallNumber != value)
                    _MegaBallNumber = value;
            }
            get { return _MegaBallNumber; }
        }
        public string MegaBallNumber2
        {
            set
            {
                if (_MegaBallNumber2 != value)
                    _MegaBallNumber2 = value;
            }
            get { return _MegaBallNumber2; }
        }

        /// <summary>
        /// GameType is a string here, while PurchaseItem keeps an int GameType, so matching the two
        /// needs a conversion.
        /// </summary>
        public string GameType
        {
            set
            {
                if (_GameType != value)
                    _GameType = value;
            }
            get { return _GameType; }
        }

        public Color MegaBallColor { set; get; }

        public Color MainBallColor { set; get; }


        public bool HasMegaBall1
        {
            set
            {
                if (_HasMegaBall1 != value)
                    _HasMegaBall1 = value;
            }
            get { return _HasMegaBall1; }
        }
        public bool HasMegaBall2
        {
            set
            {
                if (_HasMegaBall2 != value)
                    _HasMegaBall2 = value;
            }
            get { return _HasMegaBall2; }
        }
        /// <summary>
        /// HasBallNumber6 and HasBallNumber5 are independent flags, and both are false until set.
        /// </summary>
        public bool HasBallNumber6
        {
            set
            {
                if (_HasBallNumber6 != value)
                    _HasBallNumber6 = value;
            }
            get { return _HasBallNumber6; }
        }
        public bool HasBallNumber5
        {
            set
            {
                if (_HasBallNumber5 != value)
                    _HasBallNumber5 = value;
            }
            get { return _HasBallNumber5; }
        }

        /// <summary>
        /// Race fields are text as given; RaceTime is not parsed into a time value.
        /// </summary>
        public string RaceTime
        {
            set
            {
                if (_RaceTime != value)
                    _RaceTime = value;
            }
            get { return _RaceTime; }
        }

        public string Horse1Name
        {
            set
            {
                if (_Horse1Name != value)
                    _Horse1Name = value;
            }
            get { return _Horse1Name; }
        }

        public string Horse2Name
        {
            set
            {
                if (_Horse2Name != value)
                    _Horse2Name = value;
            }
            get { return _Horse2Name; }
        }

        public string Horse3Name
        {
            set
            {
                if (_Horse3Name != value)
                    _Horse3Name = value;
            }
            get { return _Horse3Name; }
        }

        /// <summary>
        /// GameID and LineNumber are plain ints that stay 0 when not set.
        /// </summary>
        public int GameID { set; get; }

        public int LineNumber { set; get; }

        /// <summary>The line's numbers, comma separated</summary>
        public string CombinationDetail { set; get; }

        /// <summary>
        /// Date, Time and Prize are kept as text, so no date or currency parsing happens here.
        /// </summary>
        public string Date { set; get; }

        public string Time { set; get; }

        public string Prize { set; get; }
    }

    /// <summary>
    /// Has no access modifier, so it is internal and usable only inside this assembly; both of its
    /// members are strings.
    /// </summary>
    class Race
    {
        public string Horses { set; get; }
        public string Time { set; get; }
    }
}
