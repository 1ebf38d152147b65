/*
 * View model for one game's bet bucket: it loads saved plays from the app database into an
 * observable bag of history items, removes single plays, and seeds a placeholder entry when the
 * bag is empty. Properties raise change notifications through SetProperty so bound views refresh.
 * LoadBetBucket, RemovePlay and Clear all end by recomputing CollectionCount, and the first two
 * also refresh NoDataFound. BetBucketLineItemBag must be assigned, normally by LoadBetBucket,
 * before Clear, RemovePlay or UpdateCollectionCount run, since each dereferences it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels;

public class BetBucketViewModel : ViewModelBase, IBetBucketViewModel
{
    INavigation _Navigation, _ParentNavigation;
    HistoryItem _OwnCombinationLineItem;
    ObservableRangeCollection<HistoryItem> _BetBucketLineItemBag;
    WinningLineItem _CurrentLineItem;
    int _Counter;
    string _CollectionCount;
    IGameItemDetail _SelectedGameItemDetail;
    string _GameRuleText, _MegaBallEntryCaption;
    bool _NeedsMegaBallEntry, _NeedsMegaBallEntry2, _NeedsBallNumber6Entry, _IsAddEntryVisible,
        _HasBonusBall, _IsDailyDerby, _IsOtherGame, _CanShowCardView;
    string _SelectedDataType;
    GameInfo _GameInformation;
    GameRule _GameRule;
    bool _NoDataFound;
    string _Message;
    ObservableRangeCollection<SettingsItem> _GamesBag;

    public ObservableRangeCollection<SettingsItem> GamesBag
    {
        get => _GamesBag;
        set => SetProperty(ref _GamesBag, value);
    }

    /// <summary>
    /// Plain auto-property, so a change raises no notification to the view.
    /// </summary>
    public Color MegaPlaceHolderColor { get; set; }

    public INavigation Navigation { get => _Navigation; set => SetProperty(ref _Navigation, value); }

    public bool CanShowCardView
    {
        get => _CanShowCardView;
        set => SetProperty(ref _CanShowCardView, value);
    }

    public string SelectedDataType
    {
        get => _SelectedDataType;
        set => SetProperty(ref _SelectedDataType, value);
    }

    public bool IsDailyDerby
    {
        get => _IsDailyDerby;
        set => SetProperty(ref _IsDailyDerby, value);
    }

    public bool IsOtherGame
    {
        get => _IsOtherGame;
        set => SetProperty(ref _IsOtherGame, value);
    }

    public WinningLineItem CurrentLineItem
    {
        get => _CurrentLineItem;
        set => SetProperty(ref _CurrentLineItem, value);
    }

    public int Counter
    {
        get => _Counter;
        set => SetProperty(ref _Counter, value);
    }

    public string CollectionCount
    {
        get => _CollectionCount;
        set => SetProperty(ref _CollectionCount, value);
    }

    public IGameItemDetail SelectedGameItemDetail
    {
        get => _SelectedGameItemDetail;
        set => SetProperty(ref _SelectedGameItemDetail, value);
    }

    public ObservableRangeCollection<HistoryItem> BetBucketLineItemBag
    {
        get => _BetBucketLineItemBag;
        set => SetProperty(ref _BetBucketLineItemBag, value);
    }

    public HistoryItem OwnCombinationLineItem
    {
        get => _OwnCombinationLineItem;
        set => SetProperty(ref _OwnCombinationLineItem, value);
    }

    public string GameRuleText
    {
        get => _GameRuleText;
        set => SetProperty(ref _GameRuleText, value);
    }

    /// <summary>
    /// Starts gray and, like MegaPlaceHolderColor, raises no change notification.
    /// </summary>
    public Color MegaBallEntryBackground { get; set; } = Color.Gray;

    public string MegaBallEntryCaption
    {
        get => _MegaBallEntryCaption;
        set => SetProperty(ref _MegaBallEntryCaption, value);
    }

    public bool NeedsMegaBallEntry
    {
        get => _NeedsMegaBallEntry;
        set => SetProperty(ref _NeedsMegaBallEntry, value);
    }

    public bool IsAddEntryVisible
    {
        get => _IsAddEntryVisible;
        set => SetProperty(ref _IsAddEntryVisible, value);
    }

    public bool NeedsMegaBallEntry2
    {
        get => _NeedsMegaBallEntry2;
        set => SetProperty(ref _NeedsMegaBallEntry2, value);
    }

    public bool NeedsBallNumber6Entry
    {
        get => _NeedsBallNumber6Entry;
        set => SetProperty(ref _NeedsBallNumber6Entry, value);
    }

    public bool HasBonusBall
    {
        get => _HasBonusBall;
        set => SetProperty(ref _HasBonusBall, value);
    }

    public GameInfo GameInformation
    {
        get => _GameInformation;
        set => SetProperty(ref _GameInformation, value);
    }

    public GameRule GameRule { get => _GameRule; set => SetProperty(ref _GameRule, value); }
    public bool NoDataFound { get => _NoDataFound; set => SetProperty(ref _NoDataFound, value); }
    public string Message { get => _Message; set => SetProperty(ref _Message, value); }

    /// <summary>
    /// Only the navigation is stored here; the bag stays null until LoadBetBucket runs or it is
    /// set.
    /// </summary>
    public BetBucketViewModel(INavigation navigation)
    {
        Navigation = navigation;
    }

    /// <summary>
    /// Builds the count label from the bag, then lets the first word of MegaBallEntryCaption
    /// override it.
    /// </summary>
    void UpdateCollectionCount()
    {
        CollectionCount = $"{BetBucketLineItemBag.Count} Entries";

        if (string.IsNullOrEmpty(MegaBallEntryCaption))
            return;

        // For example, caption "Own picks" gives "Own", and mega numbers "4*9*17" give "3
        // Entries"; "Las..." gives the fixed text "LasVegas"; any other word keeps "N Entries".
        var parts = MegaBallEntryCaption.Split(' ');
        var cap = parts[0];

        // The "Own" case needs OwnCombinationLineItem and its MegaNumbers to be non-null.
        CollectionCount = cap switch
        {
            "Own" => $"{OwnCombinationLineItem.MegaNumbers.Split('*').Count()} Entries",
            "Las" => "LasVegas",
            _ => CollectionCount
        };
    }

    /// <summary>
    /// Acts only on an empty bag: it adds one placeholder item, saves the bag without awaiting it,
    /// stores "Bet" in preferences and refreshes the count label.
    /// </summary>
    public void Clear()
    {
        var database = Statics.GetDatabase();

        // A bag holding any item is left untouched.
        if (BetBucketLineItemBag.Any())
            return;

        Task[] tasks =
        [
            Task.Factory.StartNew(() => {
                OwnCombinationLineItem?.Clear();

                BetBucketLineItemBag.Add(new HistoryItem
                {
                    IsGenerated = true,
                    MegaNumbers = "No bet transacted",
                    Remarks = "No bet transacted",
                    LotteryId = 1
                });

                database
                    .DbSetHistoryItemsAsync(BetBucketLineItemBag.ToList())
                    .DoFireAndForget(true);

                Preferences.Set(RememberFile.PermitString.ToStringName(), "Bet");

                UpdateCollectionCount();
            },Statics.CancellationToken, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext())
        ];

        // Blocks the caller until the task finishes or the shared token is cancelled.
        Task.WaitAll(tasks, Statics.CancellationToken);
    }

    /// <summary>The plays in the bet bucket of the game</summary>
    public async Task LoadBetBucket(int gameType)
    {
        var plays = await Statics.GetDatabase().GetLotteryItemsAsync(gameType, true);
        // Each stored play becomes a HistoryItem carrying its id, game type, five balls and first
        // mega ball; assigning a new collection notifies bindings of the whole replacement.
        BetBucketLineItemBag = new ObservableRangeCollection<HistoryItem>(plays.Select(p => new HistoryItem
        {
            Id = p.Id, GameType = p.GameType, BallNumber1 = p.Ball1, BallNumber2 = p.Ball2, BallNumber3 = p.Ball3, BallNumber4 = p.Ball4, BallNumber5 = p.Ball5, MegaBallNumber = p.MegaBall1,
        }));
        // Taken from the query result, which has the same count as the new bag.
        NoDataFound = plays.Count == 0;
        UpdateCollectionCount();
    }

    /// <summary>Takes the play out of the bet bucket</summary>
    public async Task RemovePlay(HistoryItem play)
    {
        // The database row goes first, so if the delete throws, the bag keeps the play.
        await Statics.GetDatabase().DeleteLotteryItemAsync(play.Id);
        // Pass an item taken from the bag itself so Remove can find it in the collection.
        BetBucketLineItemBag.Remove(play);
        NoDataFound = BetBucketLineItemBag.Count == 0;
        UpdateCollectionCount();
    }
}
