/*
 * Lists past draw results for a game chosen by name from a picker. The picker's names are the keys
 * of a static map from game name to a fetch delegate, so every name shown has a loader. Setting
 * SelectedDataType starts a load only when CanLoadExtra is true. The load is not awaited by the
 * setter; it sets IsBusy around the fetch, then either replaces LiveResultsLineItemBag with the
 * results newest first or flags an error with the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Agents.CloudKit;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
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

        /// <summary>
        /// The setter raises no change notification, so a replacement made after the constructor
        /// would not reach a bound picker.
        /// </summary>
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
                OnPropertyChanged();
                // LoadPastResults is async void, so the setter returns before the fetch completes.
                // Two quick selections can run two loads at once, and whichever finishes last
                // fills the list.
                if (CanLoadExtra)
                    LoadPastResults();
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
            // Picker names come from the agent map's keys, so LoadPastResults can resolve any name
            // picked from it.
            PickerItemBag = new ObservableCollection<string>(PastResultAgents.Keys);
            LiveResultsLineItemBag = new ObservableRangeCollection<HistoryItem>();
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

        /// <summary>Whether choosing a game loads its past results (fetching from CloudKit what the store lacks)</summary>
        public bool CanLoadExtra { get; set; }

        /// <summary>Each game's past results: its agent gives the stored draws, fetching them from CloudKit and storing them when there are none</summary>
        static readonly Dictionary<string, Func<Task<List<HistoryItem>>>> PastResultAgents = new Dictionary<string, Func<Task<List<HistoryItem>>>>
        {
            [Constants.cPowerballName] = () => new CloudKitPowerballPastResultAgent().Get(false),
            [Constants.cMegaMillionsName] = () => new CloudKitMegaMillionsPastResultAgent().GetPastResultItemsAsync(false),
            ["New York Lotto"] = () => new CloudKitNewYorkLottoPastResultAgent().Get(false),
            ["NC Cash 5"] = () => new CloudKitNorthCarolinaCash5PastResultAgent().Get(false),
            ["Missouri Lotto"] = () => new CloudKitMissouriLottoPastResultAgent().Get(false),
            ["Show Me Cash"] = () => new CloudKitMissouriShowMeCashPastResultAgent().GetPastResultItemsAsync(false),
            ["Lucky for Life"] = () => new CloudKitLuckyForLifePastResultAgent().GetPastResultItemsAsync(false),
            ["Euro Jackpot"] = () => new CloudKitEuroJackpotPastResultAgent().GetPastResultItemsAsync(false),
        };

        /// <summary>Shows the chosen game's past draws, newest first, or says that there are none</summary>
        async void LoadPastResults()
        {
            // A null or unknown name leaves the current list, error flag and message as they were.
            if (SelectedDataType == null || !PastResultAgents.TryGetValue(SelectedDataType, out var agent))
                return;
            IsBusy = true;
            try
            {
                // A null result is treated as an empty list. It still takes the success path and
                // shows the no-results message.
                var results = (await agent()) ?? new List<HistoryItem>();
                // The list is replaced rather than filled in place, which raises a single property
                // change.
                LiveResultsLineItemBag = new ObservableRangeCollection<HistoryItem>(results.OrderByDescending(r => r.DrawDate));
                HasErrors = false;
                Message = results.Count == 0 ? AppResources.NoPastResults : null;
            }
            catch (Exception ex)
            {
                // Any exception from the agent empties the list and shows its message. Because the
                // catch handles every Exception, IsBusy is reset after either path.
                LiveResultsLineItemBag = new ObservableRangeCollection<HistoryItem>();
                HasErrors = true;
                Message = ex.Message;
            }
            IsBusy = false;
        }
    }
}
