using System.Collections.ObjectModel;
using LotteryBox.Architecture;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class PastResultsViewModel : ViewModelBase
    {
        bool _HasErrors;

        bool _NeedsYearPicker;

        ObservableRangeCollection<HistoryItem> _LiveResultsLineItemBag;

        ObservableCollection<string> _PickerItemBag;

        string _SelectedDataType;

        string _Message;

        Purchase _CurrentGame;

        bool _CanGetResults;

        public bool CanGetResults
        {
            get => _CanGetResults;
            set
            {
                _CanGetResults = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> PickerItemBag
        {
            get { return _PickerItemBag; }
            set
            {
                _PickerItemBag = value;
            }
        }

        public string SelectedDataType
        {
            get { return _SelectedDataType; }
            set
            {
                _SelectedDataType = value;
            }
        }

        public bool HasErrors
        {
            get { return _HasErrors; }
            set
            {
                _HasErrors = value;
                OnPropertyChanged();
            }
        }

        public bool NeedsYearPicker
        {
            get { return _NeedsYearPicker; }
            set
            {
                _NeedsYearPicker = value;
                OnPropertyChanged();
            }
        }

        public string Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                OnPropertyChanged();
            }
        }

        public PastResultsViewModel()
        {
        }

        public ObservableRangeCollection<HistoryItem> LiveResultsLineItemBag
        {
            get { return _LiveResultsLineItemBag; }
            set
            {
                _LiveResultsLineItemBag = value;
                OnPropertyChanged();
            }
        }

        public override Purchase CurrentGame
        {
            get => _CurrentGame;

            set
            {
                _CurrentGame = value;
                OnPropertyChanged();
            }
        }
    }
}
