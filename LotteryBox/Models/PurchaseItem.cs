/*
 * Bindable model of one lottery game line as the user sees it. It holds the game's identity and
 * colours, which ball slots and extras the game has, ball sizing, the latest jackpot and result,
 * and the numbers of a play bought in a custom collection. Most backed properties store a value
 * only when it differs and raise no change event, so whoever changes a value that a bound view
 * shows must call OnPropertyChanged. Nothing in the class computes or checks values, apart from
 * LottoGameTypeID, which reads GameType.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class PurchaseItem : INotifyPropertyChanged
    {
        private string _ImageSource;
        private bool _HasMegaBall1, _HasMegaBall2, _HasBallNumber5, _HasBallNumber6, _HasBonusBall, _HasPowerplay;
        private bool _HasError;
        private string _StatusMessage;
        private bool _IsDailyDerby, _IsCustomGame, _IsOtherGame;
        private double _BallSize, _BallFontSize, _Spacing;
        private bool _IsShowJackpot;
        private string _Jackpot;
        private HistoryItem _Result;
        private string _JackpotCaption;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name when a handler is attached, and does nothing
        /// when none is. It is public and virtual, so outside code can trigger the notification and
        /// a subclass can extend it.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public int Id { set; get; }
        public string GameName { set; get; }
        public string GameRuleText { set; get; }
        public string CustomGameName { set; get; }
        public Color Foreground { set; get; }
        public Color Background { set; get; }
        public int GameType { set; get; }
        public int CustomGameType { set; get; }
        public int ActivePoolCount { set; get; }
        public int TotalPoolCount { set; get; }
        public bool IsCurrentGame { set; get; }
        /// <summary>
        /// Ball sizing value kept as a double. The setter compares with != and stores without
        /// notifying, so assigning the same value changes nothing, and a new value reaches bound
        /// views only after OnPropertyChanged.
        /// </summary>
        public double BallSize
        {
            set
            {
                if (_BallSize != value)
                    _BallSize = value;
            }
            get { return _BallSize; }
        }

        public double BallFontSize
        {
            set
            {
                if (_BallFontSize != value)
                    _BallFontSize = value;
            }
            get { return _BallFontSize; }
        }

        public double Spacing
        {
            set
            {
                if (_Spacing != value)
                    _Spacing = value;
            }
            get { return _Spacing; }
        }

        /// <summary>
        /// IsDailyDerby, IsCustomGame and IsOtherGame are independent flags; nothing here keeps
        /// them mutually exclusive, so callers decide which combination is valid.
        /// </summary>
        public bool IsDailyDerby
        {
            set
            {
                if (_IsDailyDerby != value)
                    _IsDailyDerby = value;
            }
            get { return _IsDailyDerby; }
        }

        public bool IsCustomGame
        {
            set
            {
                if (_IsCustomGame != value)
                    _IsCustomGame = value;
            }
            get { return _IsCustomGame; }
        }

        public bool IsOtherGame
        {
            set
            {
                if (_IsOtherGame != value)
                    _IsOtherGame = value;
            }
            get { return _IsOtherGame; }
        }

        public string ImageSource
        {
            set
            {
                if (_ImageSource != value)
                    _ImageSource = value;
            }
            get { return _ImageSource; }
        }

        /// <summary>
        /// Flags for the game's optional ball slots; each is false until set.
        /// </summary>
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
        public bool HasBallNumber5
        {
            set
            {
                if (_HasBallNumber5 != value)
                    _HasBallNumber5 = value;
            }
            get { return _HasBallNumber5; }
        }
        public bool HasBallNumber6
        {
            set
            {
                if (_HasBallNumber6 != value)
                    _HasBallNumber6 = value;
            }
            get { return _HasBallNumber6; }
        }

        public bool HasBonusBall
        {
            set
            {
                if (_HasBonusBall != value)
                    _HasBonusBall = value;
            }
            get { return _HasBonusBall; }
        }

        public bool HasPowerplay
        {
            set
            {
                if (_HasPowerplay != value)
                    _HasPowerplay = value;
            }
            get { return _HasPowerplay; }
        }

        /// <summary>
        /// HasError and StatusMessage are set separately, and neither updates the other.
        /// </summary>
        public bool HasError
        {
            set
            {
                if (_HasError != value)
                    _HasError = value;
            }
            get { return _HasError; }
        }

        public string StatusMessage
        {
            set
            {
                if (_StatusMessage != value)
                    _StatusMessage = value;
            }
            get { return _StatusMessage; }
        }

        public Color PowerballColor { set; get; }
        public Color MainBallColor { set; get; }

        public bool IsShowJackpot
        {
            set
            {
                if (_IsShowJackpot != value)
                    _IsShowJackpot = value;
            }
            get { return _IsShowJackpot; }
        }

        /// <summary>
        /// The != here uses HistoryItem's equality, so assigning an equal value is skipped.
        /// </summary>
        public HistoryItem Result
        {
            set
            {
                if (_Result != value)
                    _Result = value;
            }
            get { return _Result; }
        }

        /// <summary>
        /// Jackpot and JackpotCaption are display text, not amounts; nothing here parses them.
        /// </summary>
        public string Jackpot
        {
            set
            {
                if (_Jackpot != value)
                    _Jackpot = value;
            }
            get { return _Jackpot; }
        }

        public string JackpotCaption
        {
            set
            {
                if (_JackpotCaption != value)
                    _JackpotCaption = value;
            }
            get { return _JackpotCaption; }
        }

        #region A play bought in a custom collection

        /// <summary>
        /// Unlike the backed properties above, these are plain auto-properties with no equality
        /// check; NumberA to NumberF and PowerBall stay 0 when unset.
        /// </summary>
        public int LotteryKind { set; get; }
        public string LotteryName { set; get; }
        public int NumberA { set; get; }
        public int NumberB { set; get; }
        public int NumberC { set; get; }
        public int NumberD { set; get; }
        public int NumberE { set; get; }
        public int NumberF { set; get; }
        public int PowerBall { set; get; }
        /// <summary>
        /// Money values use decimal, which keeps exact base-ten amounts, e.g. 0.10 plus 0.20 is
        /// exactly 0.30.
        /// </summary>
        public decimal WinningTurnover { set; get; }
        public decimal PlayersTurnover { set; get; }
        public decimal Price { set; get; }
        public string Case0 { set; get; }

        #endregion

        /// <summary>
        /// Purchase and UserPreference refer to data-layer objects and stay null unless a caller
        /// sets them.
        /// </summary>
        public Data.Models.Purchase Purchase { set; get; }
        public Color BackgroundColor { set; get; }
        /// <summary>
        /// Read-only alias of GameType, e.g. GameType 3 gives LottoGameTypeID 3; it has no setter,
        /// so it changes only through GameType.
        /// </summary>
        public int LottoGameTypeID => GameType;

        /// <summary>The game's latest winning numbers, as the live feed updates them</summary>
        public string LottoGameNumbers { get; set; }

        public Data.Models.UserPreference UserPreference { get; set; }

        /// <summary>The date of the draw the game's numbers are checked against</summary>
        public System.DateTime DrawDate { set; get; }
    }

}
