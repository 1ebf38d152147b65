/*
 * Describes one menu entry for binding. Title, description, image, the view and game type codes,
 * and visibility notify through OnPropertyChanged when they change. Name, Text, MenuText, Color,
 * BackColor and Disabled are plain auto-properties with no notification.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class MenuElement : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _Title;

        private string _Description;

        /// <summary>
        /// The game type is kept as a raw int here, not as the GameType enum that ActivePoolInfo
        /// uses.
        /// </summary>
        private int _GameType;

        private bool _IsVisible;

        private ImageSource _Image;

        /// <summary>
        /// The ViewType setter compares against and writes this field, so assigning the field
        /// directly bypasses the notification.
        /// </summary>
        public int _ViewType;

        public string Title
        {
            set
            {
                if (_Title != value)
                {
                    _Title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        public string Description
        {
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        public ImageSource Image
        {
            set
            {
                if (_Image != value)
                {
                    _Image = value;
                    OnPropertyChanged(nameof(Image));
                }
            }
        }

        public int ViewType
        {
            set
            {
                if (_ViewType != value)
                {
                    _ViewType = value;
                    OnPropertyChanged(nameof(ViewType));
                }
            }
        }

        public int GameType
        {
            set
            {
                if (_GameType != value)
                {
                    _GameType = value;
                    OnPropertyChanged(nameof(GameType));
                }
            }
        }

        public bool IsVisible
        {
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    OnPropertyChanged(nameof(IsVisible));
                }
            }
        }

        /// <summary>
        /// Public, so outside code can raise a change under any name; with no subscribers the
        /// null-conditional invoke does nothing.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string MenuText { get; set; }
        /// <summary>
        /// Color and BackColor hold colors as strings, not as Xamarin.Forms Color values.
        /// </summary>
        public string Color { get; set; }
        public string BackColor { get; set; }
        public bool Disabled { get; set; }
    }
}
