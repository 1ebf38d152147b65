/*
 * Model of a settings or menu row: a display name, a subtitle, an icon, a kind and an optional
 * Action to run, plus game fields for rows tied to a game. Backed setters store only changed
 * values and raise nothing, so OnPropertyChanged must be called to refresh bound views.
 */
using System;
using LotteryBox.Enums;
using System.ComponentModel;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class SettingsItem : INotifyPropertyChanged
    {
        private string _Name, _Subtitle;
        private bool _IsTellAFriend;
        private SettingsType _SettingsType;

        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Name
        {
            set
            {
                if (_Name != value)
                    _Name = value;
            }
            get { return _Name; }
        }

        public string Subtitle
        {
            set
            {
                if (_Subtitle != value)
                    _Subtitle = value;
            }
            get { return _Subtitle; }
        }

        public bool IsTellAFriend
        {
            set
            {
                if (_IsTellAFriend != value)
                    _IsTellAFriend = value;
            }
            get { return _IsTellAFriend; }
        }

        public SettingsType SettingsType
        {
            set
            {
                if (_SettingsType != value)
                    _SettingsType = value;
            }
            get { return _SettingsType; }
        }

        public Image Icon { set; get; }

        public Color SymbolForeground { set; get; }

        public Color TextColor { set; get; }


        /// <summary>
        /// Parameterless constructor used by object initializers, as in SettingsConstant.
        /// </summary>
        public SettingsItem()
        {
        }

        /// <summary>An item of a settings group that opens the given screen, named after it</summary>
        public SettingsItem(SettingEnums group, SettingEnums screen)
        {
            // Only Name is set, to the screen value's enum name via ToString, e.g. a member named
            // Alpha gives "Alpha"; an undefined value gives its number as text.
            Name = screen.ToString();
        }

        public IsTitledType IsTitled { set; get; }
        /// <summary>A menu item: its name, its icon's file and what choosing it does</summary>
        public SettingsItem(string name, string icon, Action action)
        {
            // The icon name gets ".png" appended, e.g. "help" loads help.png, and each call builds
            // a new Image; the action is stored as given and may be null.
            Name = name;
            Icon = new Image { Source = ImageSource.FromFile(icon + ".png") };
            Action = action;
        }

        /// <summary>
        /// Action, IsExpanded, IsBusy and the game fields are plain auto-properties with no
        /// equality check.
        /// </summary>
        public Action Action { set; get; }

        public bool IsExpanded { set; get; }

        public string GameName { set; get; }

        public int GameID { set; get; }

        public GameInfo GameInfo { set; get; }

        public int PlayCounts { set; get; }

        public bool IsBusy { set; get; }
    }
}
