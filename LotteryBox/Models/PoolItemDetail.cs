/*
 * Carries one pool as the pool lists display it, filled either member by member or by the
 * constructor that copies a stored Pool and one of its PoolCombination rows. The constructor
 * derives the display text (the cost with two decimals, a date range, and the combination's
 * numbers joined by "-"), and it also builds a PoolItem entry and a PoolDTO from the same pool.
 * Backed properties notify through OnPropertyChanged only when their value changes. The aliases
 * ID, idPool, UID, PoolName, CustomPoolName, Fee, Locator and GameDate read or write the same
 * underlying members, so one value can be reached under several names. The auto-properties further
 * down describe a custom collection or custom range kept as a pool, and they raise no
 * notifications.
 */
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using System;
using System.Linq;
using System.ComponentModel;
using LotteryBox.Enums;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    public class PoolItemDetail : IPoolItemDetail, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and virtual; with no subscriber the null-conditional invoke does nothing, which
        /// is always the case while the constructor runs.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _ImageSource;

        private string _GameItemDescription;

        private string _ItemStatusSwitch;

        /// <summary>
        /// The constructor copies HasMembers and ContributionCost, but not MemberCount or
        /// MemberCountText.
        /// </summary>
        private bool _HasMembers;

        private string _Fund;

        /// <summary>
        /// Backs ContributionCost and is also what Fee returns.
        /// </summary>
        private decimal _ContributionCost;

        /// <summary>
        /// The text form of the cost. The constructor fills it, but setting ContributionCost later
        /// does not update it.
        /// </summary>
        private string _ContributionCostText;

        private int _MemberCount;

        private string _MemberCountText;

        /// <summary>
        /// Display text for the draw period. The constructor formats it from the two date fields,
        /// and later changes to DrawStartDate or DrawEndDate leave it as it was.
        /// </summary>
        private string _DrawDateRange;

        /// <summary>
        /// Backs DrawStartDate and is what GameDate returns.
        /// </summary>
        private DateTime _DrawStartDate;

        private DateTime _DrawEndDate;

        private string _CombinationCount;

        private bool _IsCustomGame;

        private bool _IsActive;

        /// <summary>
        /// The game item id, name, display name, parent id and list name come only from member-wise
        /// assignment; the constructor sets none of them.
        /// </summary>
        private int _GameItemId;

        private string _GameItemName;

        private string _DisplayName;

        private string _ParentId;

        private string _ParentListName;

        private string _GameTitle;

        private string _GameItemIcon;

        private string _GameItemBackground;

        private bool _IsSymbolIcon;

        /// <summary>
        /// The Color fields compare by value in their setters, so assigning an identical color
        /// raises nothing.
        /// </summary>
        private Color _SymbolForeground;

        private Color _DescriptionTextColor;

        private Color _CircleImageFillColor;

        /// <summary>
        /// An int game code. The constructor also stores it, cast to the enum, in Type, and the two
        /// are not kept in step afterwards.
        /// </summary>
        private int _GameType;

        /// <summary>
        /// The switch state is text, compared with ordinal string equality before storing.
        /// </summary>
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

        public int GameItemId
        {
            set
            {
                if (this._GameItemId != value)
                {
                    this._GameItemId = value;
                    this.OnPropertyChanged("GameItemId");
                }
            }
        }

        public string GameItemName
        {
            set
            {
                if (this._GameItemName != value)
                {
                    this._GameItemName = value;
                    this.OnPropertyChanged("GameItemName");
                }
            }
        }

        public string DisplayName
        {
            set
            {
                if (this._DisplayName != value)
                {
                    this._DisplayName = value;
                    this.OnPropertyChanged("DisplayName");
                }
            }
        }

        public string ParentId
        {
            set
            {
                if (this._ParentId != value)
                {
                    this._ParentId = value;
                    this.OnPropertyChanged("ParentId");
                }
            }
        }

        public string ParentListName
        {
            set
            {
                if (this._ParentListName != value)
                {
                    this._ParentListName = value;
                    this.OnPropertyChanged("ParentListName");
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

        public bool IsSymbolIcon
        {
            set
            {
                if (this._IsSymbolIcon != value)
                {
                    this._IsSymbolIcon = value;
                    this.OnPropertyChanged("IsSymbolIcon");
                }
            }
        }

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

        public string GameItemDescription
        {
            set
            {
                if (this._GameItemDescription != value)
                {
                    this._GameItemDescription = value;
                    this.OnPropertyChanged("GameItemDescription");
                }
            }
        }

        public Color DescriptionTextColor
        {
            set
            {
                if (this._DescriptionTextColor != value)
                {
                    this._DescriptionTextColor = value;
                    this.OnPropertyChanged("DescriptionTextColor");
                }
            }
        }

        public bool HasMembers
        {
            set
            {
                if (this._HasMembers != value)
                {
                    this._HasMembers = value;
                    this.OnPropertyChanged("HasMembers");
                }
            }
        }

        public string Fund
        {
            set
            {
                if (this._Fund != value)
                {
                    this._Fund = value;
                    this.OnPropertyChanged("Fund");
                }
            }
        }

        public decimal ContributionCost
        {
            set
            {
                if (this._ContributionCost != value)
                {
                    this._ContributionCost = value;
                    this.OnPropertyChanged("ContributionCost");
                }
            }
        }

        public string ContributionCostText
        {
            get => this._ContributionCostText;
            set
            {
                if (this._ContributionCostText != value)
                {
                    this._ContributionCostText = value;
                    this.OnPropertyChanged("ContributionCostText");
                }
            }
        }

        public int MemberCount
        {
            set
            {
                if (this._MemberCount != value)
                {
                    this._MemberCount = value;
                    this.OnPropertyChanged("MemberCount");
                }
            }
        }

        public string MemberCountText
        {
            set
            {
                if (this._MemberCountText != value)
                {
                    this._MemberCountText = value;
                    this.OnPropertyChanged("MemberCountText");
                }
            }
        }

        public string DrawDateRange
        {
            get => this._DrawDateRange;
            set
            {
                if (this._DrawDateRange != value)
                {
                    this._DrawDateRange = value;
                    this.OnPropertyChanged("DrawDateRange");
                }
            }
        }

        public DateTime DrawStartDate
        {
            set
            {
                if (this._DrawStartDate != value)
                {
                    this._DrawStartDate = value;
                    this.OnPropertyChanged("DrawStartDate");
                }
            }
        }

        public DateTime DrawEndDate
        {
            set
            {
                if (this._DrawEndDate != value)
                {
                    this._DrawEndDate = value;
                    this.OnPropertyChanged("DrawEndDate");
                }
            }
        }

        public string CombinationCount
        {
            set
            {
                if (this._CombinationCount != value)
                {
                    this._CombinationCount = value;
                    this.OnPropertyChanged("CombinationCount");
                }
            }
        }

        public bool IsCustomGame
        {
            set
            {
                if (this._IsCustomGame != value)
                {
                    this._IsCustomGame = value;
                    this.OnPropertyChanged("IsCustomGame");
                }
            }
        }

        public bool IsActive
        {
            set
            {
                if (this._IsActive != value)
                {
                    this._IsActive = value;
                    this.OnPropertyChanged("IsActive");
                }
            }
        }

        public Color CircleImageFillColor
        {
            set
            {
                if (this._CircleImageFillColor != value)
                {
                    this._CircleImageFillColor = value;
                    this.OnPropertyChanged("CircleImageFillColor");
                }
            }
        }

        public int GameType
        {
            get { return this._GameType; }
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
        /// Leaves every member at its default, except Combinations, which starts as an empty list;
        /// Numbers, Entry and PoolDTO are null.
        /// </summary>
        public PoolItemDetail()
        {
        }

        /// <summary>
        /// A stored pool and its combination, as the pool lists show it
        /// </summary>
        public PoolItemDetail(Pool pool, PoolCombination combination)
        {
            // Because pool.Id is read first, a null pool throws NullReferenceException before
            // anything is set; combination may be null.
            Id = pool.Id;
            Name = pool.Name;
            GameName = pool.GameName;
            GameType = pool.GameType;
            // Casts the same int with no range check, so an unknown code becomes an unnamed enum
            // value.
            Type = (LotteryBox.Data.Enums.GameType)pool.GameType;
            HasMembers = pool.HasMembers;
            ContributionCost = pool.ContributionCost;
            // Formats with the current culture; for example, a cost of 5 gives "5.00" and 12.5
            // gives "12.50", using the culture's decimal separator.
            ContributionCostText = pool.ContributionCost.ToString("0.00");
            // A missing draw start or end falls back to the pool's own date, so both fields always
            // hold a date. For a pool with no draw dates, the range shows the same day on both
            // sides.
            DrawStartDate = pool.DrawStartDate ?? pool.PoolDate;
            DrawEndDate = pool.DrawEndDate ?? pool.PoolDate;
            // Must follow the two assignments above because it reads the backing fields they just
            // set. The result is year-month-day with literal dashes for each date, with " - "
            // between the two.
            DrawDateRange = $"{_DrawStartDate:yyyy-MM-dd} - {_DrawEndDate:yyyy-MM-dd}";
            // Joins the six balls in order, skipping null or empty ones. For example, Ball1 "3",
            // Ball2 "", Ball3 "17" and the rest null give "3-17". A null combination, or one whose
            // balls are all empty, gives an empty string.
            Numbers = combination == null ? string.Empty
                : string.Join("-", new[] { combination.Ball1, combination.Ball2, combination.Ball3, combination.Ball4, combination.Ball5, combination.Ball6 }.Where(b => !string.IsNullOrEmpty(b)));
            // Built after Numbers so the entry carries the joined numbers; PoolID and PoolName
            // route through PoolItem's Id and Name setters.
            Entry = new PoolItem { PoolID = pool.Id, PoolName = pool.Name, GameType = pool.GameType, GameName = pool.GameName, DateCreated = pool.PoolDate, Numbers = Numbers };
            // Copies the pool's raw nullable draw dates rather than the PoolDate fallbacks used
            // for DrawStartDate and DrawEndDate, so a missing date stays missing in the DTO.
            PoolDTO = new PoolDTO { Id = pool.Id, Name = pool.Name, GameType = pool.GameType, PoolDate = pool.PoolDate, HasMembers = pool.HasMembers, ContributionCost = pool.ContributionCost, Fund = pool.Fund, DrawStartDate = pool.DrawStartDate, DrawEndDate = pool.DrawEndDate };
        }

        /// <summary>
        /// The single stored key. ID, idPool and UID return it, and Locator gives its text form, so
        /// an Id of 42 becomes "42".
        /// </summary>
        public int Id { get; set; }

        public int ID { get => Id; set => Id = value; }

        public int idPool => Id;

        public int UID => Id;

        /// <summary>
        /// Stored once; PoolName and CustomPoolName read and write this same property.
        /// </summary>
        public string Name { get; set; }

        public string PoolName { get => Name; set => Name = value; }

        public string CustomPoolName { get => Name; set => Name = value; }

        public string GameName { get; set; }

        /// <summary>
        /// Reads the ContributionCost backing field directly.
        /// </summary>
        public decimal Fee => _ContributionCost;

        /// <summary>
        /// The pool's key, as members and invites refer to it
        /// </summary>
        public string Locator => Id.ToString();

        /// <summary>
        /// The pool's combination, its numbers joined by "-"
        /// </summary>
        public string Numbers { get; set; }

        /// <summary>
        /// A PoolItem snapshot taken at construction, so later edits to this object's Name or
        /// Numbers do not reach it.
        /// </summary>
        public PoolItem Entry { get; set; }

        /// <summary>
        /// Also a snapshot built in the constructor; it is not updated when this object's
        /// properties change.
        /// </summary>
        public PoolDTO PoolDTO { get; set; }

        public LotteryBox.Data.Enums.GameType Type { get; set; }

        public bool HasBeenChecked { get; set; }

        /// <summary>
        /// Typed as object, so callers must cast whatever they stored here.
        /// </summary>
        public object HistoricInformation { get; set; }

        public object SimulationInformation { get; set; }

        /// <summary>
        /// The action picked in the pool's context menu (Delete, Update, Share, Promotions)
        /// </summary>
        public string SwipeCommand { get; set; }

        #region A custom collection or custom range kept as a pool

        /// <summary>
        /// Null unless assigned; nothing in this class sets it.
        /// </summary>
        public GameRule GameRule { get; set; }

        /// <summary>The key of the range the pool was made from ("min|max")</summary>
        public string CreationKeyBasket { get; set; }

        public string CreatedBy { get; set; }

        public bool IsPoolButtonChecked { get; set; }

        /// <summary>The pool's numbers, comma separated</summary>
        public string PoolNumber { get; set; }

        public NumberType PoolNumberType { get; set; }

        public int PoolBallsCombination { get; set; }

        public decimal BoxCost { get; set; }

        public DateTime PurchaseTime { get; set; }

        public int MaximumDrawTime { get; set; }

        public int TotalWinFrequency { get; set; }

        public decimal TotalWinAmount { get; set; }

        public int PurchaseId { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Time is a TimeSpan kept apart from Date, so the caller must combine the two to get a
        /// single moment.
        /// </summary>
        public TimeSpan Time { get; set; }

        /// <summary>
        /// Seven int slots stored as given; nothing in this class fills them.
        /// </summary>
        public int OutValue1 { get; set; }
        public int OutValue2 { get; set; }
        public int OutValue3 { get; set; }
        public int OutValue4 { get; set; }
        public int OutValue5 { get; set; }
        public int OutValue6 { get; set; }
        public int OutValue7 { get; set; }

        #endregion

        /// <summary>The pool's combinations, checked against a custom game's draw</summary>
        public System.Collections.Generic.List<LotteryBox.Data.Models.PoolCombination> Combinations { get; set; } = new System.Collections.Generic.List<LotteryBox.Data.Models.PoolCombination>();

        /// <summary>The date of the pool's (first) draw</summary>
        public DateTime GameDate => _DrawStartDate;
    }
}
