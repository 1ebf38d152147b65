/*
 * Holds the display state for one pool combination: a bag of history line items, the selected
 * pool, game details, and flags that show or hide mega-ball, second mega-ball and sixth-ball
 * entries. Most setters raise a change notice only when the value really changes. The bag is the
 * shared state for the private helpers. Clear and the delete command each change it, then call
 * UpdateCollectionCount, so the "offers" label always follows the latest count. Any new code that
 * adds to or removes from the bag should call UpdateCollectionCount in the same way, or the label
 * will go stale.
 */
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.IContracts;


namespace LotteryBox.ViewModels
{
    public partial class PoolCombinationDetailViewModel : ViewModelBase
    {
        Models.HistoryItem _OwnCombinationLineItem;

        ObservableRangeCollection<Models.HistoryItem> _PoolLineItemBag;

        /// <summary>
        /// Starts as an empty instance, not null, so the current line item has a value before any
        /// assignment.
        /// </summary>
        WinningLineItem _CurrentLineItem = new WinningLineItem();

        int _Counter;
        string _CollectionCount;
        IPoolItemDetail _SelectedPoolItemDetail;
        string _GameRuleText;
        string _MegaBallEntryCaption;
        bool _NeedsMegaBallEntry;
        bool _NeedsMegaBallEntry2;
        bool _NeedsBallNumber6Entry;
        bool _IsAddEntryVisible;
        bool _IsDailyDerby;
        bool _IsOtherGame;

        string _SelectedDataType;

        GameInfo _GameInformation;
        GameRule _GameRule;

        bool _NoDataFound;
        string _Message;
        Xamarin.Forms.INavigation _Navigation;
		
		/// <summary>
		/// Write-only; the player is kept in _SoundPlayer, and this class exposes no getter for it.
		/// </summary>
		public IiOSSound SoundPlayer { set { _SoundPlayer = value; } }

		public Xamarin.Forms.Color MegaPlaceHolderColor
		{
			set;
			get;
		}
		
		IiOSSound _SoundPlayer;

		Xamarin.Forms.Color _MegaBallEntryBackground;
	
		#region Properties
	
		bool _CanShowCardView;
		/// <summary>
		/// Returning early on an equal value keeps bindings from getting a change notice when
		/// nothing changed; most setters below follow this pattern.
		/// </summary>
		public bool CanShowCardView
		{
			set { if (_CanShowCardView == value) return; _CanShowCardView = value; OnPropertyChanged(nameof(CanShowCardView)); }
		}
	
		public string SelectedDataType
		{
			set { if (_SelectedDataType == value) return; _SelectedDataType = value; OnPropertyChanged(nameof(SelectedDataType)); }
		}
		
		public bool IsDailyDerby
		{
			set { if (_IsDailyDerby == value) return; _IsDailyDerby = value; OnPropertyChanged(nameof(IsDailyDerby)); }	
		}
		
		public bool IsOtherGame
		{
			set { if (_IsOtherGame == value) return; _IsOtherGame = value; OnPropertyChanged(nameof(IsOtherGame)); }	
		}

		public WinningLineItem CurrentLineItem
		{
			set
			{
				if (_CurrentLineItem == value) return;
				_CurrentLineItem = value;
				OnPropertyChanged(nameof(CurrentLineItem));
			}
		}

		public int Counter
		{
			set
			{
				if (value == _Counter) return;
				_Counter = value;
				OnPropertyChanged(nameof(Counter));
			}
		}

		public string CollectionCount
		{
			set
			{
				if(_CollectionCount == value) return;
				_CollectionCount = value;
				OnPropertyChanged(nameof(CollectionCount));
			}
		}

		public IPoolItemDetail SelectedPoolItemDetail
		{
			set
			{
				if(_SelectedPoolItemDetail == value) return;
				_SelectedPoolItemDetail = value;
				OnPropertyChanged(nameof(SelectedPoolItemDetail));
			}
		}
		
		public ObservableRangeCollection<Models.HistoryItem> PoolLineItemBag
		{
			set
			{
				if(_PoolLineItemBag == value) return;
				_PoolLineItemBag = value;
				OnPropertyChanged(nameof(PoolLineItemBag));
			}
		}
		
		public Models.HistoryItem OwnCombinationLineItem
		{
			set
			{
				if(_OwnCombinationLineItem == value) return;
				_OwnCombinationLineItem = value;
				OnPropertyChanged(nameof(OwnCombinationLineItem));
			}
		}

		public string GameRuleText
		{
			set
			{
				if(_GameRuleText == value) return;
				_GameRuleText = value;
				OnPropertyChanged(nameof(GameRuleText));
			}
		}
		
		public Xamarin.Forms.Color MegaBallEntryBackground
		{
			// Unlike the other setters, this one raises a notice on every assignment, even when
			// the colour is the same.
			set { _MegaBallEntryBackground = value; OnPropertyChanged(nameof(MegaBallEntryBackground)); }
		}
	
		public string MegaBallEntryCaption
		{
			set
			{
				if (_MegaBallEntryCaption == value) return;
				_MegaBallEntryCaption = value;
				OnPropertyChanged(nameof(MegaBallEntryCaption));
			}
		}
		
		public bool NeedsMegaBallEntry
		{
			set
			{
				if (_NeedsMegaBallEntry == value) return;
				_NeedsMegaBallEntry = value;
				OnPropertyChanged(nameof(NeedsMegaBallEntry));
			}
		}
		
		public bool IsAddEntryVisible
		{
			set
			{
				if (_IsAddEntryVisible == value) return;
				_IsAddEntryVisible = value;
				OnPropertyChanged(nameof(IsAddEntryVisible));
			}
		}

		public bool NeedsMegaBallEntry2
		{
			set
			{
				if (_NeedsMegaBallEntry2 == value) return;
				_NeedsMegaBallEntry2 = value;
				OnPropertyChanged(nameof(NeedsMegaBallEntry2));
			}
		}

		public bool NeedsBallNumber6Entry
		{
			set
			{
				if (_NeedsBallNumber6Entry == value) return;
				_NeedsBallNumber6Entry = value;
				OnPropertyChanged(nameof(NeedsBallNumber6Entry));
			}
		}
		
		public GameInfo GameInformation
		{
			set
			{
				if(_GameInformation == value) return;
				_GameInformation = value;
				OnPropertyChanged(nameof(GameInformation));
			}
		}
		
		public GameRule GameRule
		{
			set
			{
				if(_GameRule == value) return;
				_GameRule = value;
				OnPropertyChanged(nameof(GameRule));
			}
		}

		public bool NoDataFound
		{
			set
			{
				if(_NoDataFound == value) return;
				_NoDataFound = value;
				OnPropertyChanged(nameof(NoDataFound));
			}
		}
		
		public string Message
		{
			set
			{
				if(value == _Message) return;
				_Message = value;
				OnPropertyChanged(nameof(Message));
			}
		}

		#endregion Properties
		
		
		#region Constructors
		public PoolCombinationDetailViewModel(Xamarin.Forms.INavigation navigation)
		{
		}
		#endregion Constructors
		
		#region Private Methods

		/// <summary>
		/// Turns the bag's size into the label text: 0 gives "no offers", 1 gives "1 offer", and 4
		/// gives "4 offers". With a null bag it returns early and leaves CollectionCount as it was.
		/// </summary>
		private void UpdateCollectionCount()
		{
			if(_PoolLineItemBag == null) return;
			
			var count = _PoolLineItemBag.Count;

			if (count == 0) CollectionCount = "no offers";
			else if (count == 1) CollectionCount = $"{count} offer";
			else CollectionCount = $"{count} offers";
		}

		/// <summary>
		/// Empties the bag when it exists, then refreshes the label, which then reads "no offers".
		/// When the bag is null, both steps do nothing.
		/// </summary>
		public void Clear()
		{
			_PoolLineItemBag?.Clear();
			UpdateCollectionCount();
		}
		#endregion Private Methods

		ICommand deleteCommand;
		/// <summary>
		/// Built on first read and cached in deleteCommand, so every later read returns the same
		/// command object. The command parameter is passed to DeleteLineItem as a HistoryItem.
		/// </summary>
		public ICommand DeleteCommand => deleteCommand ?? (deleteCommand = new Command<Models.HistoryItem>(DeleteLineItem));

		/// <summary>
		/// An item that is not in the bag leaves the bag as it was, but the label is still
		/// recomputed, with the same result. A null bag makes the whole call a no-op.
		/// </summary>
		void DeleteLineItem(Models.HistoryItem lineItem)
		{
			_PoolLineItemBag?.Remove(lineItem);
			UpdateCollectionCount();
		}
	}
}
