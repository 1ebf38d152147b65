/*
 * Represents one game's notification setting for the settings list: container, game title, icon,
 * background, notify switch, date range text and colors. Each backed property's setter stores a
 * differing value and raises PropertyChanged with the property's name. The auto-properties after
 * ID (parent code, notification type, game, start, end and modification times, and colors) raise
 * nothing. ID reads _Id directly but writes through Id, so one field serves both names and a write
 * under either name notifies as "Id".
 */
using LotteryBox.IContracts;
using System.ComponentModel;
using Xamarin.Forms;


namespace LotteryBox.Models
{
    public class NotificationSettingsItem : INotificationSettingsItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual; the invoke is null-conditional, so with no subscriber it does
        /// nothing.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// ImageSource here is a string field, not a Xamarin.Forms ImageSource.
        /// </summary>
        private string _ImageSource;

        /// <summary>
        /// DateRange holds display text only. The DateTime pair NotificationStartDate and
        /// NotificationEndDate is stored separately, and nothing in this class keeps the two in
        /// step.
        /// </summary>
        private string _DateRange;

        /// <summary>
        /// The switch state is text, unlike IsNotify, which is a bool.
        /// </summary>
        private string _ItemStatusSwitch;

        private int _Id;

        private string _ContainerName;

        private int _ContainerType;

        private string _GameTitle;

        private string _GameItemIcon;

        private string _GameItemBackground;

        /// <summary>
        /// IsNotify starts false, so on a fresh item a first assignment of true raises an IsNotify
        /// event and false raises none.
        /// </summary>
        private bool _IsNotify;

        /// <summary>
        /// The game type is a raw int code, and ContainerType is likewise an int.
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
                    this.OnPropertyChanged("Id");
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

        public int ContainerType
        {
            set
            {
                if (this._ContainerType != value)
                {
                    this._ContainerType = value;
                    this.OnPropertyChanged("ContainerType");
                }
            }
        }

        public string GameTitle
        {
            set
            {
                if (this._GameTitle != value)
                {
                    this._GameTitle = value;
                    this.OnPropertyChanged("GameTitle");
                }
            }
        }

        public string GameItemIcon
        {
            set
            {
                if (this._GameItemIcon != value)
                {
                    this._GameItemIcon = value;
                    this.OnPropertyChanged("GameItemIcon");
                }
            }
        }

        public string GameItemBackground
        {
            set
            {
                if (this._GameItemBackground != value)
                {
                    this._GameItemBackground = value;
                    this.OnPropertyChanged("GameItemBackground");
                }
            }
        }

        public bool IsNotify
        {
            set
            {
                if (this._IsNotify != value)
                {
                    this._IsNotify = value;
                    this.OnPropertyChanged("IsNotify");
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

        public Color SymbolForeground
        {
            // Color is compared by value, so assigning an identical color raises nothing.
            set
            {
                if (this._SymbolForeground != value)
                {
                    this._SymbolForeground = value;
                    this.OnPropertyChanged("SymbolForeground");
                }
            }
        }

        public string ImageSource
        {
            set
            {
                if (this._ImageSource != value)
                {
                    this._ImageSource = value;
                    this.OnPropertyChanged("ImageSource");
                }
            }
        }

        public string DateRange
        {
            set
            {
                if (this._DateRange != value)
                {
                    this._DateRange = value;
                    this.OnPropertyChanged("DateRange");
                }
            }
        }

        public string ItemStatusSwitch
        {
            set
            {
                if (this._ItemStatusSwitch != value)
                {
                    this._ItemStatusSwitch = value;
                    this.OnPropertyChanged("ItemStatusSwitch");
                }
            }
        }

        // The notification setting of a game as the settings list shows it (NotificationSettingsViewModel)
        public int ID { get => _Id; set => Id = value; }
        public int ParentCode { get; set; }
        public NotificationType NotificationType { get; set; }
        public LotteryGame LotteryGame { get; set; }
        /// <summary>
        /// The start, end and last-modified times are DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime NotificationStartDate { get; set; }
        public System.DateTime NotificationEndDate { get; set; }
        public System.DateTime LastModified { get; set; }
        /// <summary>
        /// BgColor and TintColor are Xamarin.Forms Color values, so unassigned ones hold
        /// default(Color).
        /// </summary>
        public Color BgColor { get; set; }
        public Color TintColor { get; set; }
    }
}
