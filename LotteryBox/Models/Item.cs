/*
 * Describes one list entry (title, subtitle, image, link, category and ball color) as an
 * INotifyPropertyChanged object that implements the event itself rather than through a shared
 * base. The six backed properties notify through OnPropertyChanged under nameof names, and only
 * when the value changes. BallNumber, Type and Id are plain auto-properties that raise nothing
 * when set.
 */
using System.ComponentModel;
using SQLite;
using Xamarin.Forms;
using LotteryBox.Enums;


namespace LotteryBox.Models
{
    public class Item : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected and virtual so subclasses can raise or extend notifications; the
        /// null-conditional invoke makes it a no-op while nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private ImageSource _Image;
        private string _Title;
        private string _PoolBallColor;
        private string _Subtitle;
        private string _Link;
        private string _Category;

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

        public string PoolBallColor
        {
            set
            {
                if (_PoolBallColor != value)
                {
                    _PoolBallColor = value;
                    OnPropertyChanged(nameof(PoolBallColor));
                }
            }
        }

        public string Subtitle
        {
            set
            {
                if (_Subtitle != value)
                {
                    _Subtitle = value;
                    OnPropertyChanged(nameof(Subtitle));
                }
            }
        }

        public ImageSource Image
        {
            set
            {
                // The image is compared with != before storing, so assigning the same ImageSource
                // object again raises no event.
                if (_Image != value)
                {
                    _Image = value;
                    OnPropertyChanged(nameof(Image));
                }
            }
        }

        public string Link
        {
            set
            {
                if (_Link != value)
                {
                    _Link = value;
                    OnPropertyChanged(nameof(Link));
                }
            }
        }


        public string Category
        {
            set
            {
                if (_Category != value)
                {
                    _Category = value;
                    OnPropertyChanged(nameof(Category));
                }
            }
        }

        public string BallNumber { get; set; }

        public GameItemType Type { get; set; }

        /// <summary>
        /// Holds Guid.Empty until assigned.
        /// </summary>
        public System.Guid Id { get; set; }
    }
}
