/*
 * Represents one received notification as the notification lists show it: message, draw date,
 * container, up to six balls plus a bonus ball and two mega balls, race time, game type, read
 * state and display colors. Backed properties notify through OnPropertyChanged only when their
 * value changes, while the auto-properties at the end and the computed Game and LongerGameDate
 * raise nothing. ID is an alias that writes through Id, so both names share the _Id field.
 * LongerGameDate parses the draw-date text with the current culture and returns its year, month,
 * day, hour and minute digits as one long, dropping seconds. When the text is null or unparsable
 * it returns 0, so such items sort first in ascending order.
 */
using System.ComponentModel;
using Xamarin.Forms;


namespace LotteryBox.Models
{
    public class NotificationHistoryItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual; raises PropertyChanged with the given name and does nothing when no
        /// handler is attached.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _IsRead;

        private int _Id;

        private string _Message;

        /// <summary>
        /// The draw date is kept as text, and LongerGameDate parses it again on every read.
        /// </summary>
        private string _DrawDate;

        private string _ContainerName;

        /// <summary>
        /// Ball values are strings, so a slot left unset stays null rather than zero.
        /// </summary>
        private string _Ball1;

        private string _Ball2;

        private string _Ball3;

        private string _Ball4;

        private string _Ball5;

        private string _Ball6;

        private string _BonusBall;

        private string _MegaBall1;

        private string _MegaBall2;

        private string _Racetime;

        /// <summary>
        /// A raw game code; Game casts it to the GameType enum each time it is read.
        /// </summary>
        private int _GameType;

        private Color _SymbolForeground;

        public int Id
        {
            set
            {
                if (this._Id != value)
                {
                    this._Id = value;
                    // Notifies under the name "Id" even when the write came through the ID alias,
                    // so listeners bound to ID get no event for that change.
                    this.OnPropertyChanged("Id");
                }
            }
        }

        public string Message
        {
            get { return this._Message; }
            set
            {
                if (this._Message != value)
                {
                    this._Message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        public string DrawDate
        {
            get { return this._DrawDate; }
            set
            {
                if (this._DrawDate != value)
                {
                    this._DrawDate = value;
                    this.OnPropertyChanged("DrawDate");
                }
            }
        }

        public string ContainerName
        {
            set
            {
                if (this._ContainerName != value)
                {
                    this._ContainerName = value;
                    this.OnPropertyChanged("ContainerName");
                }
            }
        }

        public string Ball1
        {
            set
            {
                if (this._Ball1 != value)
                {
                    this._Ball1 = value;
                    this.OnPropertyChanged("Ball1");
                }
            }
        }

        public string Ball2
        {
            set
            {
                if (this._Ball2 != value)
                {
                    this._Ball2 = value;
                    this.OnPropertyChanged("Ball2");
                }
            }
        }

        public string Ball3
        {
            set
            {
                if (this._Ball3 != value)
                {
                    this._Ball3 = value;
                    this.OnPropertyChanged("Ball3");
                }
            }
        }

        public string Ball4
        {
            set
            {
                if (this._Ball4 != value)
                {
                    this._Ball4 = value;
                    this.OnPropertyChanged("Ball4");
                }
            }
        }

        public string Ball5
        {
            set
            {
                if (this._Ball5 != value)
                {
                    this._Ball5 = value;
                    this.OnPropertyChanged("Ball5");
                }
            }
        }

        public string Ball6
        {
            set
            {
                if (this._Ball6 != value)
                {
                    this._Ball6 = value;
                    this.OnPropertyChanged("Ball6");
                }
            }
        }

        public string BonusBall
        {
            set
            {
                if (this._BonusBall != value)
                {
                    this._BonusBall = value;
                    this.OnPropertyChanged("BonusBall");
                }
            }
        }

        public string MegaBall1
        {
            set
            {
                if (this._MegaBall1 != value)
                {
                    this._MegaBall1 = value;
                    this.OnPropertyChanged("MegaBall1");
                }
            }
        }

        public string MegaBall2
        {
            set
            {
                if (this._MegaBall2 != value)
                {
                    this._MegaBall2 = value;
                    this.OnPropertyChanged("MegaBall2");
                }
            }
        }

        /// <summary>
        /// The race time is plain text, compared by string equality before storing.
        /// </summary>
        public string Racetime
        {
            set
            {
                if (this._Racetime != value)
                {
                    this._Racetime = value;
                    this.OnPropertyChanged("Racetime");
                }
            }
        }

        public int GameType
        {
            set
            {
                if (this._GameType != value)
                {
                    this._GameType = value;
                    this.OnPropertyChanged("GameType");
                }
            }
        }

        /// <summary>
        /// Color is compared by value, so reassigning an identical color is ignored.
        /// </summary>
        public Color SymbolForeground
        {
            set
            {
                if (this._SymbolForeground != value)
                {
                    this._SymbolForeground = value;
                    this.OnPropertyChanged("SymbolForeground");
                }
            }
        }

        /// <summary>
        /// IsRead starts false. The first assignment of true raises one IsRead event, and repeating
        /// true raises none.
        /// </summary>
        public bool IsRead
        {
            set
            {
                if (this._IsRead != value)
                {
                    this._IsRead = value;
                    this.OnPropertyChanged("IsRead");
                }
            }
        }

        /// <summary>What the auto-check found: the match ("5", "4_MegaBall", ...) and the prize</summary>
        public string Match { get; set; }

        /// <summary>
        /// The amount won is text, so it is stored as given with no numeric formatting here.
        /// </summary>
        public string AmountWon { get; set; }
        // A notification as the notification lists show it (NotificationMessagesViewModel, PoolNotificationsViewModel)
        public int ID { get => _Id; set => Id = value; }
        public System.DateTime IssueDate { get; set; }
        public System.DateTime Expires { get; set; }
        public int UnreadMessages { get; set; }
        public LotteryGame LotteryGame { get; set; }
        public Color BgColor { get; set; }
        public Color TintColor { get; set; }
        /// <summary>
        /// The cast does no range check, so a code with no matching enum member yields an unnamed
        /// GameType value rather than an error.
        /// </summary>
        public LotteryBox.Data.Enums.GameType Game => (LotteryBox.Data.Enums.GameType)_GameType;
        /// <summary>
        /// Reading Status before any assignment gives an empty string, not null.
        /// </summary>
        public string Status { get; set; } = string.Empty;
        /// <summary>The draw date as a number that sorts as the dates do (yyyyMMddHHmm)</summary>
        public long LongerGameDate => System.DateTime.TryParse(_DrawDate, out var date) ? long.Parse(date.ToString("yyyyMMddHHmm")) : 0;
        /// <summary>
        /// The four visibility flags and IsShowPoolColor start true, so every section shows until a
        /// caller hides it; IsBackgroundAccent starts false.
        /// </summary>
        public bool IsDrawVisible { get; set; } = true;
        public bool IsLucky3Visible { get; set; } = true;
        public bool IsPowerplayVisible { get; set; } = true;
        public bool IsPoolVisible { get; set; } = true;
        public bool IsShowPoolColor { get; set; } = true;
        public bool IsBackgroundAccent { get; set; }
    }
}
