/*
 * Groups the balls of one line: LineItem holds WinningItem entries and WinningLine holds Item
 * entries, and each starts as an empty ObservableCollection so callers can add to it at once.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LotteryBox.Models
{
    public class WinningLineItem : INotifyPropertyChanged
    {
        private string _BallNumber;
        private string _BallColor;
        private bool _CanSaveTicket;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public bool CanSaveTicket { set; get; }
        public int Id { set; get; }
        public WinningLineItem() =>LineItem= new ObservableCollection<WinningItem>();
        /// <summary>
        /// The private setter means only this class can replace LineItem; others change it by
        /// adding or removing items, which the collection reports itself.
        /// </summary>
        public ObservableCollection<WinningItem> LineItem {private set; get; }

        /// <summary>The balls of a drawn line, as the quick pick page makes them</summary>
        public ObservableCollection<Item> WinningLine { get; set; } = new ObservableCollection<Item>();
    }
}
