/*
 * Checks a player's stored ticket numbers against a draw's winning numbers for several game
 * families and publishes the results as bindable state for a Xamarin.Forms view. A constructor
 * seeds the draw date and a one-entry date picker. When a notification is given, the constructor
 * also builds a ready-made MatchingLineItem and sets one highlight flag. The GameRule setter must
 * run next, because it supplies the pool ids, race label, entry colors and the rule object that
 * every AddToMatchingNumbers method reads. Each of those methods clears the eleven hit flags and
 * splits PoolNumbers into per-ball strings. It compares them with the winning numbers and writes
 * any prize into MatchingLineItem, OwnCombinationLineItem and the MatchingNumbersLineItemBag
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using LotteryBox.Models;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    internal partial class CheckNumbersViewModel : ViewModelBase, ICheckNumbersViewModel
    {

        /// <summary>
        /// The player's own line with its prize, highlight key and pool id. Each matching method
        /// assigns a new instance through the property and then adds the same instance, read back
        /// from this field, to the bag. The bag rows and the displayed own line therefore share
        /// objects, and after a check this field holds the last row added.
        /// </summary>
        HistoryItem _OwnCombinationLineItem;
        /// <summary>
        /// Per-pool match rows for the current check. It is created here so that the
        /// SelectedDataType setter, which both ticket constructors call, loops over an empty
        /// collection rather than null. The matching methods append to whatever collection this
        /// field holds at the time, including the fresh one that Clear installs.
        /// </summary>
        private ObservableCollection<HistoryItem> _MatchingNumbersLineItemBag = new ObservableCollection<HistoryItem>();
        /// <summary>
        /// Race label choices. A new collection is built on every GameRule assignment, and it gets
        /// a single entry when the rule is Daily Derby.
        /// </summary>
        private ObservableCollection<string> _RaceTimeBag;
        /// <summary>
        /// Pool ids taken from the game rule and indexed by the number found after the first '#' in
        /// PoolNumbers. A parsed number that has no key here makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, string> _PoolIds;

        /// <summary>
        /// Backing text for the no-result message. The GameRule setter writes this field directly
        /// and then raises NullRecordMessage by name.
        /// </summary>
        private string _NullRecordMessage;

        /// <summary>
        /// Write-only switch that turns one highlight key into the eleven IsHit flags. Each flag
        /// becomes true only when the value equals its own key, so at most one ends up true, and an
        /// unknown key such as "3" clears them all. Example: assigning "5plus1" sets IsHit5Plus1 to
        /// true and sets the other ten to false. Every assignment raises eleven change
        /// notifications.
        /// </summary>
        private string HighlightColor
        {
            set
            {
                IsHitTheJackpot = value == "jackpot";
                IsHit4PlusPowerball = value == "4plusPowerball";
                IsHit5 = value == "5";
                IsHit4 = value == "4";
                IsHit4Of5 = value == "4of5";
                IsHit5Plus1 = value == "5plus1";
                IsHitTrifecta = value == "trifecta";
                IsHitExacta = value == "exacta";
                IsHitExactaPlusRaceTime = value == "exactaRaceTime";
                IsHitWinPlusRaceTime = value == "winRaceTime";
                IsHitRaceTime = value == "raceTime";
            }
        }

        /// <summary>
        /// Backing field read by the GameRule setter to decide whether to build a race label.
        /// AddToMatchingNumbers_5PlusMega also reads it to choose between whole-combination scoring
        /// and Daily Derby place scoring.
        /// </summary>
        private bool _IsDailyDerby;
        public bool IsDailyDerby
        {
            set
            {
                _IsDailyDerby = value;
                OnPropertyChanged("IsDailyDerby");
            }
        }

        /// <summary>
        /// In the GameRule setter's non-mega branch, this is set to true for the CA Fantasy 5 and
        /// CA Daily 4 rules. It is set to false for rules that are none of these and not Daily
        /// Derby.
        /// </summary>
        private bool _IsOtherGame;
        public bool IsOtherGame
        {
            set
            {
                _IsOtherGame = value;
                OnPropertyChanged("IsOtherGame");
            }
        }

        /// <summary>
        /// Narrower variant of HighlightColor that touches only the three race flags and leaves the
        /// lottery flags as they were.
        /// </summary>
        private string DailyDerbyHighlightColor
        {
            set
            {
                IsHitRaceTime = value == "raceTime";
                IsHitWinPlusRaceTime = value == "winRaceTime";
                IsHitExactaPlusRaceTime = value == "exactaRaceTime";
            }
        }

        /// <summary>
        /// The draw being checked. The matching methods read the backing field _DrawDate, so every
        /// row they create carries the date most recently set here.
        /// </summary>
        public DateTime DrawDate
        {
            get => _DrawDate;
            set
            {
                _DrawDate = value;
                OnPropertyChanged("DrawDate");
            }
        }

        #region Properties
        /// <summary>
        /// One of eleven hit flags. HighlightColor, ResetFlags and Clear set all of them together,
        /// and the constructors light at most one of them through HighlightColor.
        /// </summary>
        private bool _IsHitTheJackpot;
        public bool IsHitTheJackpot
        {
            set
            {
                _IsHitTheJackpot = value;
                OnPropertyChanged("IsHitTheJackpot");
            }
        }

        private bool _IsHit4PlusPowerball;
        public bool IsHit4PlusPowerball
        {
            set
            {
                _IsHit4PlusPowerball = value;
                OnPropertyChanged("IsHit4PlusPowerball");
            }
        }

        private bool _IsHit4Of5;
        public bool IsHit4Of5
        {
            set
            {
                _IsHit4Of5 = value;
                OnPropertyChanged("IsHit4Of5");
            }
        }

        private bool _IsHit5;
        public bool IsHit5
        {
            set
            {
                _IsHit5 = value;
                OnPropertyChanged("IsHit5");
            }
        }

        private bool _IsHit4;
        public bool IsHit4
        {
            set
            {
                _IsHit4 = value;
                OnPropertyChanged("IsHit4");
            }
        }

        private bool _IsHit5Plus1;
        public bool IsHit5Plus1
        {
            set
            {
                _IsHit5Plus1 = value;
                OnPropertyChanged("IsHit5Plus1");
            }
        }

        public string NullRecordMessage
        {
            get => _NullRecordMessage;
            set
            {
                _NullRecordMessage = value;
                OnPropertyChanged("NullRecordMessage");
            }
        }

        /// <summary>
        /// Setting this replaces the displayed own line. The matching methods and both
        /// date-selection setters always assign a freshly built instance rather than editing the
        /// current one.
        /// </summary>
        public HistoryItem OwnCombinationLineItem
        {
            get => _OwnCombinationLineItem;
            set
            {
                _OwnCombinationLineItem = value;
                OnPropertyChanged("OwnCombinationLineItem");
            }
        }

        /// <summary>
        /// Summary of the prize found: a label in Matched plus the amount. It is built either by
        /// the constructors from a notification or by the matching methods. A check that finds no
        /// prize leaves the previous summary in place.
        /// </summary>
        private MatchingLineItem _MatchingLineItem;
        public MatchingLineItem MatchingLineItem
        {
            get => _MatchingLineItem;
            set
            {
                _MatchingLineItem = value;
                OnPropertyChanged("MatchingLineItem");
            }
        }

        /// <summary>
        /// Date picker selection, held in the same short-date text ("d" format, current culture)
        /// that the constructors use for picker entries.
        /// </summary>
        private String _SelectedDataType;
        public String SelectedDataType
        {
            set
            {
                _SelectedDataType = value;
                OnPropertyChanged("SelectedDataType");
                // Finds bag rows whose short-date text equals the selection. For each such row,
                // OwnCombinationLineItem is rebuilt from that row's date, amount, highlight and
                // pool id, combined with the current ball values. When several rows share a date
                // the last one wins, and when none match the own line stays as it was. If Item is
                // neither a PurchaseItem nor a HistoryItem, nothing is rebuilt.
                foreach (HistoryItem item in _MatchingNumbersLineItemBag)
                {
                    //if - when the users change the picker option it should show the actual picked date's data.
                    //else - when the users are in the Check Numbers screen it should show the correct draw date.
                    if ( item.DrawDate.ToString("d") == _SelectedDataType )
                    {
                        if  (Item is PurchaseItem)
                        {
                            OwnCombinationLineItem = new HistoryItem
                            {
                                DrawDate = item.DrawDate,
                                AmountWon = item.AmountWon,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                Ball6Number = Ball6N,
                                EuroBall1 = EuroBall1,
                                EuroBall2 = EuroBall2,
                                MegaBall = MegaB,
                                MegaBallColor = MegaBC,
                                PowerBall = PowerB,
                                PowerPlayNumber = PowerPlayN,
                                HighlightColor = item.HighlightColor,
                                PoolId = item.PoolId,
                            };
                        }
                        else if (Item is HistoryItem)
                        {
                            OwnCombinationLineItem = new HistoryItem
                            {
                                DrawDate = item.DrawDate,
                                AmountWon = item.AmountWon,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                Ball6Number = Ball6N,
                                EuroBall1 = EuroBall1,
                                EuroBall2 = EuroBall2,
                                MegaBall = MegaB,
                                MegaBallColor = MegaBC,
                                PowerBall = PowerB,
                                PowerPlayNumber = PowerPlayN,
                                HighlightColor = item.HighlightColor,
                                PoolId = item.PoolId,
                            };
                        }
                    }
                }
            }
        }

        private string _RaceTimeSelectedDataType;
        public String RaceTimeSelectedDataType
        {
            set
            {
                _RaceTimeSelectedDataType = value;
                OnPropertyChanged("RaceTimeSelectedDataType");
                // Rows are matched against the stored date selection _SelectedDataType; the race
                // value itself is only stored and announced. A rebuilt line copies five balls and
                // the row's RaceTime, and it carries no mega, euro or power-play values.
                foreach (HistoryItem item in _MatchingNumbersLineItemBag)
                {
                    if (item.DrawDate.ToString("d") == _SelectedDataType)
                    {
                        if (Item is PurchaseItem)
                        {
                            OwnCombinationLineItem = new HistoryItem
                            {
                                DrawDate = item.DrawDate,
                                AmountWon = item.AmountWon,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                RaceTime = item.RaceTime,
                                HighlightColor = item.HighlightColor,
                                PoolId = item.PoolId,
                            };
                        }
                        else if (Item is HistoryItem)
                        {
                            OwnCombinationLineItem = new HistoryItem
                            {
                                DrawDate = item.DrawDate,
                                AmountWon = item.AmountWon,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                RaceTime = item.RaceTime,
                                HighlightColor = item.HighlightColor,
                                PoolId = item.PoolId,
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replacing the collection raises a change so that bound lists switch to the new instance;
        /// Clear relies on this.
        /// </summary>
        public ObservableCollection<HistoryItem> MatchingNumbersLineItemBag
        {
            get => _MatchingNumbersLineItemBag;
            set
            {
                _MatchingNumbersLineItemBag = value;
                OnPropertyChanged("MatchingNumbersLineItemBag");
            }
        }

        /// <summary>
        /// The constructors fill the backing list directly with one short-date string and raise no
        /// notification for it. Clear assigns an empty list through this setter.
        /// </summary>
        private List<string> _PickerItemBag;
        public List<string> PickerItemBag
        {
            set
            {
                _PickerItemBag = value;
                OnPropertyChanged("PickerItemBag");
            }
        }

        public ObservableCollection<string> RaceTimeBag
        {
            set
            {
                _RaceTimeBag = value;
                OnPropertyChanged("RaceTimeBag");
            }
        }
        #endregion

        /// <summary>
        /// Backing field for DrawDate; the matching methods copy it into every row they create.
        /// </summary>
        private DateTime _DrawDate;
        #region MegaBall entry
        /// <summary>
        /// Plain auto-properties, so setting them raises no change notification. The GameRule
        /// setter picks black on white for rules with a mega ball entry, and light gray on gray
        /// otherwise.
        /// </summary>
        public Color MegaBallEntryBackground { set; get; }
        public Color MegaPlaceHolderColor { set; get; }

        private string _MegaBallEntryCaption;
        public string MegaBallEntryCaption
        {
            set
            {
                _MegaBallEntryCaption = value;
                OnPropertyChanged("MegaBallEntryCaption");
            }
        }

        /// <summary>
        /// Entry-visibility flags kept in protected fields so that derived view models can read
        /// them. The setters only store the value and announce it.
        /// </summary>
        protected bool _NeedsMegaBallEntry;
        public bool NeedsMegaBallEntry
        {
            set
            {
                _NeedsMegaBallEntry = value;
                OnPropertyChanged("NeedsMegaBallEntry");
            }
        }

        protected bool _NeedsMegaBallEntry2;
        public bool NeedsMegaBallEntry2
        {
            set
            {
                _NeedsMegaBallEntry2 = value;
                OnPropertyChanged("NeedsMegaBallEntry2");
            }
        }

        protected bool _NeedsBallNumber6Entry;
        public bool NeedsBallNumber6Entry
        {
            set
            {
                _NeedsBallNumber6Entry = value;
                OnPropertyChanged("NeedsBallNumber6Entry");
            }
        }

        protected bool _NeedsBallNumber5Entry;
        public bool NeedsBallNumber5Entry
        {
            set
            {
                _NeedsBallNumber5Entry = value;
                OnPropertyChanged("NeedsBallNumber5Entry");
            }
        }

        protected bool _HasBonusBall;
        public bool HasBonusBall
        {
            set
            {
                _HasBonusBall = value;
                OnPropertyChanged("HasBonusBall");
            }
        }

        #endregion

        /// <summary>
        /// Set from the game rule, so controls are hidden when the rule's no-check setting is on.
        /// </summary>
        private bool _IsControlVisible;
        public bool IsControlVisible
        {
            set
            {
                _IsControlVisible = value;
                OnPropertyChanged("IsControlVisible");
            }
        }

        #region Properties
        /// <summary>
        /// Race-related hit flags. DailyDerbyHighlightColor touches only the last three of these
        /// five: IsHitExactaPlusRaceTime, IsHitWinPlusRaceTime and IsHitRaceTime.
        /// </summary>
        private bool _IsHitTrifecta;
        public bool IsHitTrifecta
        {
            set
            {
                _IsHitTrifecta = value;
                OnPropertyChanged("IsHitTrifecta");
            }
        }

        private bool _IsHitExacta;
        public bool IsHitExacta
        {
            set
            {
                _IsHitExacta = value;
                OnPropertyChanged("IsHitExacta");
            }
        }

        private bool _IsHitExactaPlusRaceTime;
        public bool IsHitExactaPlusRaceTime
        {
            set
            {
                _IsHitExactaPlusRaceTime = value;
                OnPropertyChanged("IsHitExactaPlusRaceTime");
            }
        }

        private bool _IsHitWinPlusRaceTime;
        public bool IsHitWinPlusRaceTime
        {
            set
            {
                _IsHitWinPlusRaceTime = value;
                OnPropertyChanged("IsHitWinPlusRaceTime");
            }
        }

        private bool _IsHitRaceTime;
        public bool IsHitRaceTime
        {
            set
            {
                _IsHitRaceTime = value;
                OnPropertyChanged("IsHitRaceTime");
            }
        }
        #endregion

        /// <summary>
        /// Active game rule. Every matching method reads it, so those methods throw
        /// NullReferenceException until the GameRule setter has run.
        /// </summary>
        private GameRule _GameRule;


        #region Constructors
        /// <summary>
        /// Leaves every field at its default value. GameRule and a draw date must be set before any
        /// matching method is called.
        /// </summary>
        public CheckNumbersViewModel() { }
        /// <summary>
        /// Seeds state from a purchased ticket: the draw date, a one-entry picker list and the
        /// selected game. DrawDate is set first, so a MatchingLineItem built from a notification
        /// carries this ticket's date.
        /// </summary>
        public CheckNumbersViewModel(PurchaseItem item, NotificationHistoryItem notificationHistoryItem = null)
        {
            DrawDate = item.DrawDate;
            _GameBag = null;

            _PickerItemBag = new List<string>();
            _PickerItemBag.Add(item.DrawDate.ToString("d"));

            // Goes through the setter so the selection is announced. The bag is still empty at
            // this point, so no own line is built yet.
            SelectedDataType = _PickerItemBag[0];

            _SelectedGame = item;

            // With a notification, the stored match code is shown as it is rather than recomputed.
            // MatchingLineItem copies the notification's label and amount, and the switch turns
            // the code into one highlight key. Codes that are not listed, such as "trifecta" in
            // this constructor, leave all flags false.
            if (notificationHistoryItem != null)
            {
                MatchingLineItem = new MatchingLineItem
                {
                    Matched = notificationHistoryItem.Match,
                    AmountWon = notificationHistoryItem.AmountWon,

                    DrawDate = _DrawDate,
                    Ball1Number = Ball1N,
                    Ball2Number = Ball2N,
                    Ball3Number = Ball3N,
                    Ball4Number = Ball4N,
                    Ball5Number = Ball5N,
                    Ball6Number = Ball6N, 
                                   
                    MegaBall = MegaB,
                    MegaBallColor = MegaBC,
                    PowerBall = PowerB,
                    EuroBall1 = EuroBall1,
                    EuroBall2 = EuroBall2,
                    PowerPlayNumber = PowerPlayN,
                };

                // Several codes share one key. For example, "54" and "56" both select "5" and
                // light IsHit5, while "MissFire" and the three "_MegaBall" codes light
                // IsHit4PlusPowerball.
                switch (notificationHistoryItem.Match)
                {
                    case "TheJackPot":
                        HighlightColor = "jackpot";
                        break;
                    case "MissFire":
                    case "4_MegaBall":
                    case "3_MegaBall":
                    case "2_MegaBall":
                        HighlightColor = "4plusPowerball";
                        break;
                    case "5":
                    case "52":
                    case "54":
                    case "55":
                    case "56":
                        HighlightColor = "5";
                        break;
                    case "4":
                    case "42":
                    case "44":
                    case "45":
                    case "46":
                        HighlightColor = "4";
                        break;
                    case "4special":
                    case "4special2":
                    case "4of5":
                        HighlightColor = "4of5";
                        break;
                    case "55special":
                    case "5plus1":
                        HighlightColor = "5plus1";
                        break;
                    case "raceTime":
                        HighlightColor = "raceTime";
                        break;
                    case "winRaceTime":
                        HighlightColor = "winRaceTime";
                        break;
                    case "exactaRaceTime":
                        HighlightColor = "exactaRaceTime";
                        break;
                }
            }
        }

        /// <summary>
        /// Same seeding for a history entry, except that the picker is filled before DrawDate is
        /// set and no selected game is stored. DrawDate is still set before the notification block,
        /// so the MatchingLineItem date is this item's date.
        /// </summary>
        public CheckNumbersViewModel(HistoryItem item, NotificationHistoryItem notificationHistoryItem = null)
        {
            _GameBag = null;

            _PickerItemBag = new List<string>();
            _PickerItemBag.Add(item.DrawDate.ToString("d"));

            SelectedDataType = _PickerItemBag[0];

            DrawDate = item.DrawDate;

            if (notificationHistoryItem != null)
            {
                // RaceTime is copied into the summary here, and this constructor's switch also
                // knows the "trifecta" and "exacta" codes.
                MatchingLineItem = new MatchingLineItem
                {
                    Matched = notificationHistoryItem.Match,
                    AmountWon = notificationHistoryItem.AmountWon,

                    DrawDate = _DrawDate,
                    Ball1Number = Ball1N,
                    Ball2Number = Ball2N,
                    Ball3Number = Ball3N,
                    Ball4Number = Ball4N,
                    Ball5Number = Ball5N,
                    Ball6Number = Ball6N,
                    RaceTime = RaceTime,

                    MegaBall = MegaB,
                    MegaBallColor = MegaBC,
                    PowerBall = PowerB,
                    EuroBall1 = EuroBall1,
                    EuroBall2 = EuroBall2,
                    PowerPlayNumber = PowerPlayN,
                };

                switch (notificationHistoryItem.Match)
                {
                    case "TheJackPot":
                        HighlightColor = "jackpot";
                        break;
                    case "MissFire":
                    case "4_MegaBall":
                    case "3_MegaBall":
                    case "2_MegaBall":
                        HighlightColor = "4plusPowerball";
                        break;
                    case "5":
                    case "52":
                    case "54":
                    case "55":
                    case "56":
                        HighlightColor = "5";
                        break;
                    case "4":
                    case "42":
                    case "44":
                    case "45":
                    case "46":
                        HighlightColor = "4";
                        break;
                    case "4special":
                    case "4special2":
                    case "4of5":
                        HighlightColor = "4of5";
                        break;
                    case "55special":
                    case "5plus1":
                        HighlightColor = "5plus1";
                        break;
                    case "trifecta":
                        HighlightColor = "trifecta";
                        break;
                    case "exacta":
                        HighlightColor = "exacta";
                        break;
                    case "raceTime":
                        HighlightColor = "raceTime";
                        break;
                    case "winRaceTime":
                        HighlightColor = "winRaceTime";
                        break;
                    case "exactaRaceTime":
                        HighlightColor = "exactaRaceTime";
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Write-only. Applying a rule configures the whole screen, and it must happen before any
        /// matching method is called.
        /// </summary>
        public GameRule GameRule
        {
            set
            {
                _GameRule = value;

                // The message is written to the field and announced by name, together with the
                // control visibility derived from the rule's no-check setting.
                _NullRecordMessage = _GameRule.CheckPossiblyText;
                IsControlVisible = !_GameRule.IsNoCheckPossiblyConfigured;
                OnPropertyChanged("NullRecordMessage");

                // Kept for the matching methods, which look up a pool id by the index found after
                // '#' in PoolNumbers.
                _PoolIds = _GameRule.PoolIds;
                                
                IsDailyDerby = _GameRule.IsDailyDerby;

                // A new bag is created on each assignment, so applying a rule twice does not
                // accumulate race labels.
                _RaceTimeBag = new ObservableCollection<string>();

                if (_IsDailyDerby)
                {
                    // Maps the stored RaceTime value, for example "Race 3", to its display label
                    // "RACE 3 - 01:35PM". Any other value leaves the empty string, which is still
                    // added as the only entry.
                    string raceTime = string.Empty;
                    
                    if (RaceTime == "Race 1")
                    {
                        raceTime = "RACE 1 - 12:45PM";
                    }
                    else if (RaceTime == "Race 2")
                    {
                        raceTime = "RACE 2 - 01:10PM";
                    }
                    else if (RaceTime == "Race 3")
                    {
                        raceTime = "RACE 3 - 01:35PM";
                    }
                    else if (RaceTime == "Race 4")
                    {
                        raceTime = "RACE 4 - 02:50PM";
                    }
                    else if (RaceTime == "Race 5")
                    {
                        raceTime = "RACE 5 - 02:25PM";
                    }
                    else if (RaceTime == "Race 6")
                    {
                        raceTime = "RACE 6 - 02:50PM";
                    }
                    else if (RaceTime == "Race 7")
                    {
                        raceTime = "RACE 7 - 03:15PM";
                    }
                    else if (RaceTime == "Race 8")
                    {
                        raceTime = "RACE 8 - 03:40PM";
                    }
                    else if (RaceTime == "Race 9")
                    {
                        raceTime = "RACE 9 - 04:05PM";
                    }
                    else if (RaceTime == "Race 10")
                    {
                        raceTime = "RACE 10 - 04:35PM";
                    }

                    _RaceTimeBag.Add(raceTime);
                    // Selecting the single label also rebuilds the own line from any bag rows
                    // dated like the current picker selection.
                    RaceTimeSelectedDataType = _RaceTimeBag[0];

                }

                // Both mega entry kinds get the same dark colors. The else branch is the only
                // place IsOtherGame is assigned, so a rule with a mega entry keeps whatever
                // IsOtherGame held before.
                if (_GameRule.HasMegaBallEntry)
                {
                    MegaBallEntryBackground = Color.Black;
                    MegaPlaceHolderColor = Color.White;
                }
                else if (_GameRule.HasMegaBallEntry2)
                {
                    MegaBallEntryBackground = Color.Black;
                    MegaPlaceHolderColor = Color.White;
                }
                else
                {
                    if (_GameRule.IsCA_Fantasy5 || _GameRule.IsCA_Daily4)
                    {
                        IsOtherGame = true;
                    }
                    else if (_GameRule.IsDailyDerby)
                    {
                        IsDailyDerby = true;
                    }
                    else
                    {
                        IsOtherGame = false;
                        IsDailyDerby = false;
                    }

                    MegaBallEntryBackground = Color.LightGray;
                    MegaPlaceHolderColor = Color.Gray;
                }

                // Runs after every other setting of the new rule is in place.
                SetGameBag();
            }
        }

        /// <summary>
        /// Set to null by both ticket constructors.
        /// </summary>
        private ObservableRangeCollection<PurchaseItem> _GameBag;

        /// <summary>
        /// Set only by the purchase-item constructor.
        /// </summary>
        PurchaseItem _SelectedGame;

        private string _AuxiliaryText;
        private string _AuxiliaryText2;


        #region MatchingNumbers_TexasLotto

        /// <summary>
        /// Scores a five-ball game with an optional mega ball against PoolNumbers. It first looks
        /// for a single power-play pair and, failing that, scores every combination in the pool.
        /// The Daily Derby entry point also lands here, with three balls and empty strings for the
        /// rest.
        /// </summary>
        public void AddToMatchingNumbers_5PlusMega(
            string ballNumber1,
            string ballNumber2,
            string ballNumber3,
            string ballNumber4,
            string ballNumber5,
            string megaBallNumber,
            string megaBallColor)
        {
            ResetFlags();

            // Three views of the winning draw: the five main balls, the same five plus the mega
            // ball, and each ball with PowerPlayN appended. The third view lets a pool string that
            // holds a ball and its power-play digit in one token match; for example, ball "07"
            // with PowerPlayN "2" becomes "072".
            string[] winningNumbersStr = new[] {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                ballNumber5
            };

            string[] winningNumbersStrMega = new[] {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                ballNumber5,
                megaBallNumber
            };

            string[] powerPlayNumbersStr = new[] {
                ballNumber1+ PowerPlayN,
                ballNumber2+ PowerPlayN,
                ballNumber3+ PowerPlayN,
                ballNumber4 + PowerPlayN,
                ballNumber5 + PowerPlayN,
            };

            // One string per ball position, cut from PoolNumbers by the rule. Every later index
            // and count works on this array.
            string[] poolStringsStr = Enumerable.Range(0, _GameRule.Length)
                .Select(index => _GameRule.GetBallSubstringAt(index, PoolNumbers))
                .ToArray();

            // Pairs position i with position i plus half the array, for example (0,3), (1,4) and
            // (2,5) for six strings. A pair survives when both members are winning balls and, in
            // mega games, one of them is the mega ball; it also survives when both are power-play
            // tokens. Its tag is "p" for two power-play tokens, "o" for two winning balls in a
            // mega game with neither being the mega ball, and empty otherwise.
            var compare = Enumerable.Range(0, poolStringsStr.Length / 2)
                .Select(index => new[] { poolStringsStr[index], poolStringsStr[poolStringsStr.Length / 2 + index] })
                .Where(numbers => numbers.All(number => winningNumbersStr.Contains(number))
                && (!_GameRule.HasMegaBall || numbers.Any(number => megaBallNumber.Equals(number)))
                || numbers.All(number => powerPlayNumbersStr.Contains(number)))
                .Select(numbers => new {
                    Matched = numbers.Length,
                    Numbers = numbers,
                    MatchedTag = numbers.All(number => powerPlayNumbersStr.Contains(number)) ? "p" :
                        numbers.All(number => winningNumbersStr.Contains(number)) &&
                        _GameRule.HasMegaBall && !numbers.Any(number => megaBallNumber.Equals(number)) ? "o" :
                        ""
                })
                .Select(item =>
                {
                    // Builds the match code from the pair size, which is always 2, and the tag. In
                    // a mega game, a pair holding the mega ball gives "2" plus the tag; otherwise
                    // a pair with any power-play token gives "p", and the rest give "0" plus the
                    // tag. Without a mega ball, every surviving pair gives "2" plus the tag, so a
                    // power-play pair yields "2p".
                    if (_GameRule.HasMegaBall)
                    {
                        if (item.Numbers.All(number => winningNumbersStrMega.Contains(number)) && item.Numbers.Contains(megaBallNumber))
                        {
                            return item.Matched.ToString() + item.MatchedTag;
                        }
                        else
                        {
                            if (null != item.Numbers.FirstOrDefault(n => powerPlayNumbersStr.Contains(n)))
                            {
                                return "p";
                            }
                            else
                            {
                                return 0 + item.MatchedTag;
                            }
                        }
                    }
                    else
                    {
                        return item.Matched.ToString() + item.MatchedTag;
                    }
                })
                .Select(Match => new
                {
                    Match,
                    PowerplayAmount = _GameRule.GetStringAmount(poolStringsStr.Length / 2, "p"),
                    CheckAmount = _GameRule.GetStringAmount(poolStringsStr.Length / 2, Match),
                    PowerBall = PowerB,
                    PowerPlayNumbersStr = string.Join("  ", powerPlayNumbersStr),
                    Ball1N = Ball1N,
                    Ball2N = Ball2N,
                    Ball3N = Ball3N,
                    Ball4N = Ball4N,
                    Ball5N = Ball5N,
                    Ball6N = Ball6N,
                    MegaB = MegaB,
                    MegaBC = MegaBC,
                    RaceTime = RaceTime,
                    PowerPlayN = PowerPlayN,

                })
                .SingleOrDefault(value => 0 == value.Match.CompareTo("3p") ||
                                    0 == value.Match.CompareTo("3o") ||
                                    0 == value.Match.CompareTo("2p") ||
                                    0 == value.Match.CompareTo("1p"));

            // compare holds the one pair whose code is "3p", "3o", "2p" or "1p", or null when none
            // has such a code. SingleOrDefault throws InvalidOperationException when more than one
            // pair qualifies. Both amounts are looked up with half the pool length as the ball
            // count, so a six-string pool asks the rule for amounts at 3.
            if (compare != null)
            {
                switch (compare.Match)
                {
                    // Power-play outcomes show the power-play amount in the summary. The own row,
                    // added only when PoolNumbers carries a '#' suffix, shows the ordinary amount
                    // for the same code.
                    case "3p":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "3 and the POWERPLAY",
                            AmountWon = compare.PowerplayAmount,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,
                            RaceTime = RaceTime,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };

                        // The pool index is the text between the first and second '#'; for
                        // example, "...#2" gives 2. A missing or non-numeric index skips the row
                        // without error, but an index absent from _PoolIds throws.
                        if (PoolNumbers.Contains("#"))
                        {
                            var poolArgs = PoolNumbers.Split('#');
                            if (poolArgs.Length > 1 && int.TryParse(poolArgs[1], out int pool))
                            {
                                OwnCombinationLineItem = new HistoryItem
                                {
                                    DrawDate = _DrawDate,
                                    AmountWon = compare.CheckAmount,
                                    Ball1Number = Ball1N,
                                    Ball2Number = Ball2N,
                                    Ball3Number = Ball3N,
                                    Ball4Number = Ball4N,
                                    Ball5Number = Ball5N,
                                    Ball6Number = Ball6N,
                                    RaceTime = RaceTime,

                                    MegaBall = MegaB,
                                    MegaBallColor = MegaBC,
                                    PowerBall = PowerB,
                                    EuroBall1 = EuroBall1,
                                    EuroBall2 = EuroBall2,
                                    PowerPlayNumber = PowerPlayN,

                                    HighlightColor = "3",
                                    PoolId = _PoolIds[pool]
                                };
                                _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                            }
                        }

                        break;
                    // A mega-game pair of winning balls without the mega ball. It produces a
                    // summary using the ordinary amount, and no own row is added.
                    case "3o":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "3_MegaBall",
                            AmountWon = compare.CheckAmount,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,
                            RaceTime = RaceTime,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        break;
                    case "2p":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "2 and the POWERPLAY",
                            AmountWon = compare.PowerplayAmount,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,
                            RaceTime = RaceTime,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };

                        if (PoolNumbers.Contains("#"))
                        {
                            var poolArgs = PoolNumbers.Split('#');
                            if (poolArgs.Length > 1 && int.TryParse(poolArgs[1], out int pool))
                            {
                                OwnCombinationLineItem = new HistoryItem
                                {
                                    DrawDate = _DrawDate,
                                    AmountWon = compare.CheckAmount,
                                    Ball1Number = Ball1N,
                                    Ball2Number = Ball2N,
                                    Ball3Number = Ball3N,
                                    Ball4Number = Ball4N,
                                    Ball5Number = Ball5N,
                                    Ball6Number = Ball6N,
                                    RaceTime = RaceTime,

                                    MegaBall = MegaB,
                                    MegaBallColor = MegaBC,
                                    PowerBall = PowerB,
                                    EuroBall1 = EuroBall1,
                                    EuroBall2 = EuroBall2,
                                    PowerPlayNumber = PowerPlayN,

                                    HighlightColor = "2",
                                    PoolId = _PoolIds[pool]
                                };
                                _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                            }
                        }
                        break;
                    // Summary only, as for "3o"; no own row is added for "1p".
                    case "1p":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "1 and the POWERPLAY",
                            AmountWon = compare.PowerplayAmount,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,
                            RaceTime = RaceTime,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        break;

                }
            }
            else
            {
                // No single power-play pair was found, so every combination is scored.
                // minBallSetting, which is 2 for mega games and 0 otherwise, is passed to the
                // rule's amount lookup. Daily Derby combinations are cut at a fixed three strings
                // rather than the rule's ball count.
                int minBallSetting = _GameRule.HasMegaBall ? 2 : 0;
                int NumberOfDefaultNumbersForDailyDerby = 3;

                //CAUTION: The amount should not exceed int32.MaxValue else it breaks the System.Int32.Parse (...)
                IEnumerable<HistoryItem> combinationMatches = !_IsDailyDerby ?
                 (from combination in poolStringsStr.Chunk(_GameRule.NumberOfBalls)
                  let matchingLength = combination.Take(combination.Length - (_GameRule.HasMegaBall ? 1 : 0)).Intersect(winningNumbersStr).Count()
                  let megaBallMatch = (combination.Intersect(winningNumbersStrMega).Count() - combination.Intersect(winningNumbersStr).Count()) > 0
                  where (matchingLength > 0 || megaBallMatch)
                  select (new HistoryItem
                  {
                      // Worked example of non-derby scoring in a mega game, with winning balls 03
                      // 15 20 33 44 and mega 09. For the combination 03 11 20 41 09, only the
                      // first four strings are checked, giving matchingLength 2 (03 and 20). The
                      // full combination shares three values with the six-value set against two
                      // with the five-value set, so megaBallMatch is true and the highlight is
                      // "3o". Intersect counts repeated strings once, and rows whose looked-up
                      // amount is null are dropped.
                      DrawDate = _DrawDate,
                      AmountWon = _GameRule.GetStringAmount(matchingLength, megaBallMatch, minBallSetting),
                      Ball1Number = Ball1N,
                      Ball2Number = Ball2N,
                      Ball3Number = Ball3N,
                      Ball4Number = Ball4N,
                      Ball5Number = Ball5N,
                      Ball6Number = Ball6N,

                      MegaBall = MegaB,
                      MegaBallColor = MegaBC,
                      RaceTime = RaceTime,
                      PowerBall = PowerB,
                      EuroBall1 = EuroBall1,
                      EuroBall2 = EuroBall2,
                      PowerPlayNumber = PowerPlayN,

                      HighlightColor = combination.Intersect(winningNumbersStrMega).Count().ToString() +
                                                            (megaBallMatch ? "o" : matchingLength == 0 ? "0" : ""),
                  })).Where(combination => combination.AmountWon != null) : //For Evening drawings and Daily Derby no Comparing of whole Combination is possible only Winning Place

                 (from combination in poolStringsStr.Chunk(NumberOfDefaultNumbersForDailyDerby)
                  where winningNumbersStr.Length <= NumberOfDefaultNumbersForDailyDerby
                  let matchingLength = ((combination.SequenceEqual(winningNumbersStr.Take(combination.Length)) == true) ? 1 :
                                            Convert.ToInt32(combination[0] == winningNumbersStr[0])) +
                                            (((combination.Length > 1) && (winningNumbersStr.Length > 1)) ?
                                            Convert.ToInt32(combination[1] == winningNumbersStr[1]) : 0)
                  where (matchingLength > 0)
                  select (new HistoryItem
                  {
                      // Derby place scoring. The first term is 1 when the combination equals the
                      // leading winning strings in order, and otherwise 1 only when the first
                      // positions agree. The second term adds 1 when the second positions agree.
                      // Thus 4 7 1 against 4 7 1 scores 2, and 4 7 1 against 4 9 1 scores 1. The
                      // highlight is the count of shared values, and rows whose amount is null are
                      // dropped.
                      DrawDate = _DrawDate,
                      AmountWon = _GameRule.GetStringAmount(matchingLength, null, minBallSetting),
                      Ball1Number = Ball1N,
                      Ball2Number = Ball2N,
                      Ball3Number = Ball3N,
                      Ball4Number = Ball4N,
                      Ball5Number = Ball5N,
                      Ball6Number = Ball6N,

                      MegaBall = MegaB,
                      MegaBallColor = MegaBC,
                      RaceTime = RaceTime,
                      PowerBall = PowerB,
                      EuroBall1 = EuroBall1,
                      EuroBall2 = EuroBall2,
                      PowerPlayNumber = PowerPlayN,

                      HighlightColor = combination.Intersect(winningNumbersStrMega).Count().ToString() +
                                       (matchingLength == 0 ? "0" : ""),
                  })).Where(combination => combination.AmountWon != null); //Daily Derby doesn't have more than two Matching Numbers

                // The query is deferred, so amounts are looked up as this loop runs. Each scored
                // combination adds an own row when PoolNumbers carries a '#' pool index. That
                // row's highlight is "2" when Ball2N is not the empty string, since the scored
                // row's Ball2Number was copied from Ball2N, and "1" otherwise. "Matched" is raised
                // once per scored combination, even without a '#'.
                foreach (HistoryItem combinationMatch in combinationMatches)
                {
                    if (PoolNumbers.Contains("#"))
                    {
                        var poolArgs = PoolNumbers.Split('#');
                        if (poolArgs.Length > 1 && int.TryParse(poolArgs[1], out int pool))
                        {
                            OwnCombinationLineItem = new HistoryItem
                            {
                                DrawDate = _DrawDate,
                                AmountWon = combinationMatch.AmountWon,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                Ball6Number = Ball6N,

                                MegaBall = MegaB,
                                MegaBallColor = MegaBC,
                                PowerBall = PowerB,
                                EuroBall1 = EuroBall1,
                                EuroBall2 = EuroBall2,
                                PowerPlayNumber = PowerPlayN,

                                HighlightColor = combinationMatch.Ball2Number != "" ? "2" : "1",
                                PoolId = _PoolIds[pool]
                            };

                            _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                        }
                    }

                    OnPropertyChanged("Matched");
                }
            }
        }

        #endregion

        #region MatchingNumbers_TexasTwoStep

        /// <summary>
        /// Scores a four-ball game with a bonus ball. It succeeds only when the number of drawn
        /// values found anywhere among the pool strings equals half the pool length; with ten pool
        /// strings, all five drawn values must appear. Positions are not compared, and a value
        /// repeated in the draw is counted each time it appears. On failure, nothing changes beyond
        /// the cleared flags.
        /// </summary>
        public void AddToMatchingNumbers_TexasTwoStep
        (string ballNumber1,
        string ballNumber2,
        string ballNumber3,
        string ballNumber4,
        string megaBallNumber)
        {
            ResetFlags();

            string[] winningNumbersStrMega = new[] {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                megaBallNumber
            };

            string[] poolStringsStr = Enumerable.Range(0, _GameRule.Length)
                .Select(index => _GameRule.GetBallSubstringAt(index, PoolNumbers))
                .ToArray();

            if (poolStringsStr.Length / 2 == winningNumbersStrMega.Where(n => poolStringsStr.Contains(n)).Count() && winningNumbersStrMega.Length > 4)
            {
                // The drawn values are joined with two spaces so they can be shown next to the
                // player's own values, which are joined the same way.
                string numberMatch = ballNumber1 + "  " + ballNumber2 + "  " + ballNumber3 + "  " + ballNumber4 + "  " + megaBallNumber;

                MatchingLineItem = new MatchingLineItem
                {
                    Matched = "4 PicksPowerball",
                    AmountWon = _GameRule.GetStringAmount(poolStringsStr.Length / 2, "o"),
                    NumberMatch = numberMatch,
                    NumberChoices = Ball1N + "  " + Ball2N + "  " + Ball3N + "  " + Ball4N + "  " + Ball5N + "  " + MegaB,

                    DrawDate = _DrawDate,
                    Ball1Number = Ball1N,
                    Ball2Number = Ball2N,
                    Ball3Number = Ball3N,
                    Ball4Number = Ball4N,
                    Ball5Number = Ball5N,
                    Ball6Number = Ball6N,

                    MegaBall = MegaB,
                    MegaBallColor = MegaBC,
                    PowerBall = PowerB,
                    EuroBall1 = EuroBall1,
                    EuroBall2 = EuroBall2,
                    PowerPlayNumber = PowerPlayN,
                };

                // The own row uses the "0o" amount code and a fixed highlight and pool id of "4",
                // while the summary uses "o". Both amounts are looked up at half the pool length.
                OwnCombinationLineItem = new HistoryItem
                {
                    DrawDate = _DrawDate,
                    AmountWon = _GameRule.GetStringAmount(poolStringsStr.Length / 2, "0o"),
                    Ball1Number = Ball1N,
                    Ball2Number = Ball2N,
                    Ball3Number = Ball3N,
                    Ball4Number = Ball4N,
                    Ball5Number = Ball5N,
                    Ball6Number = Ball6N,

                    MegaBall = MegaB,
                    MegaBallColor = MegaBC,
                    PowerBall = PowerB,
                    EuroBall1 = EuroBall1,
                    EuroBall2 = EuroBall2,
                    PowerPlayNumber = PowerPlayN,

                    HighlightColor = "4",
                    PoolId = "4",
                };
                _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
            }
        }

        #endregion

        #region DailyDerby
     
        /// <summary>
        /// Daily Derby check. It passes the three placed numbers on to the five-ball routine, with
        /// empty strings for the fourth and fifth ball, the mega ball and its color. How
        /// combinations are scored there then depends on _IsDailyDerby, which the game rule set.
        /// </summary>
        public void AddToMatchingNumbers_DailyDerby(
            string ballNumber1,
            string ballNumber2,
            string ballNumber3,
            string raceTime)
        {
            ResetFlags();

            this.AddToMatchingNumbers_5PlusMega(ballNumber1, ballNumber2, ballNumber3, String.Empty, String.Empty, String.Empty, String.Empty);
        }

        #endregion

        /// <summary>
        /// Resets what the screen shows: a new bag instance, DrawDate back to its default value, no
        /// own line or summary, an empty picker list and all eleven flags false. The game rule,
        /// pool ids and race bag stay as they are, so GameRule does not have to be reassigned
        /// before the next check.
        /// </summary>
        public void Clear()
        {
            MatchingNumbersLineItemBag = new ObservableCollection<HistoryItem>();
            DrawDate = default;
            OwnCombinationLineItem = null;
            MatchingLineItem = null;
            PickerItemBag = new List<string>();

            IsHitTheJackpot = false;
            IsHit4PlusPowerball = false;
            IsHit4Of5 = false;
            IsHit5 = false;
            IsHit4 = false;
            IsHit5Plus1 = false;

            IsHitTrifecta = false;
            IsHitExacta = false;
            IsHitExactaPlusRaceTime = false;
            IsHitWinPlusRaceTime = false;
            IsHitRaceTime = false;
        }


        #region Private methods
        /// <summary>
        /// Clears all eleven hit flags, each through its setter so the view is notified. Every
        /// matching method calls this first, so flags from an earlier check do not carry over into
        /// the new one.
        /// </summary>
        private void ResetFlags()
        {
            IsHitTheJackpot = IsHit4PlusPowerball = IsHit4 = IsHit5 = IsHit4Of5 = IsHit5Plus1 = false;
            IsHitTrifecta = IsHitExacta = IsHitExactaPlusRaceTime = IsHitWinPlusRaceTime = IsHitRaceTime = false;
        }
        #endregion

        #region Dual-code Methods
        /// <summary>
        /// Scores a game with five main balls and two extra balls by counting how many of the eight
        /// drawn values appear anywhere among the pool strings. The eighth value is megaBallColor
        /// joined with MegaBN, so it matches only a pool string that holds the color and the number
        /// together. Only counts of 7, 6 and 5 act; any other count leaves the flags cleared and
        /// adds no rows.
        /// </summary>
        public void AddToMatchingNumbers_Euro
            (string ballNumber1,
            string ballNumber2,
            string ballNumber3,
            string ballNumber4,
            string ballNumber5,
            string euroBall1Number,
            string euroBall2Number,
            string megaBallColor)
        {
            ResetFlags();

            var winningNumbersStrMega = new[] {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                ballNumber5,
                euroBall1Number,
                euroBall2Number,
                megaBallColor+MegaBN,
            };

            string[] poolStringsStr = Enumerable.Range(0, _GameRule.Length)
                .Select(index => _GameRule.GetBallSubstringAt(index, PoolNumbers))
                .ToArray();

            // Stays "0" unless the six-hit or five-hit case looks up an amount.
            string amount = "0";
            // Counts drawn values, not distinct values, that occur anywhere in the pool. Positions
            // and combinations are ignored at this stage, and the chunk queries below narrow the
            // hit down to one combination.
            switch (winningNumbersStrMega.Where(n => poolStringsStr.Contains(n)).Count())
            {
                // Seven hits set the jackpot flag. When the first two drawn balls are equal, only
                // a summary is shown. Otherwise one own row is added with the "jackpot" highlight
                // and the application pool id, and no summary is built.
                case 7: IsHitTheJackpot = true;
                    if (ballNumber1.Equals(ballNumber2))
                    {
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "TheJACKPOT!  WOW!!!",
                            AmountWon = "See Casher",

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                    }
                    else
                    {
                        OwnCombinationLineItem = new HistoryItem
                        {
                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,

                            HighlightColor = "jackpot",
                            PoolId = ConfigureApplication.LotteryItemPoolId,
                        };
                        _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                    }
                    break;

                // Six hits. If the color-and-number value is among them, the 4-of-5 flag is set
                // and only the label is chosen. Otherwise the label is the 5-of-5 text and a
                // summary is shown. In both cases the label is also passed to the amount lookup.
                case 6:
                    string strMatchedNumbers6 = "";
                    if (winningNumbersStrMega.Where(n => poolStringsStr.Contains(n)).Contains(megaBallColor+MegaBN))
                    {
                        IsHit4Of5 = true;
                        strMatchedNumbers6 = "Special Match: 4 of 5 plus the POWERBALL";
                    }
                    else
                    {
                        strMatchedNumbers6 = "Special Match: 5 of 5";
                         
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = strMatchedNumbers6,
                            AmountWon = "See Casher",

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                    }
                    amount = _GameRule.GetStringAmount(poolStringsStr.Length / 2, "4", strMatchedNumbers6);
                    // Splits the pool into chunks of half its length, which gives two chunks for
                    // an even pool, and keeps the chunk that shares at least five values with the
                    // draw. SingleOrDefault throws InvalidOperationException if both chunks
                    // qualify. The highlight computed here is not copied: the row added below uses
                    // "4" and the pool id found after '#'.
                    var compare = (from combination in poolStringsStr.Chunk(poolStringsStr.Length / 2)
                                   where combination.Intersect(winningNumbersStrMega).Count() >= 5
                                    let matchingLength = 5
                                   where (matchingLength > 1)
                                   select (new HistoryItem
                                   {
                                       DrawDate = _DrawDate,
                                       AmountWon = amount.ToString(),
                                       Ball1Number = Ball1N,
                                       Ball2Number = Ball2N,
                                       Ball3Number = Ball3N,
                                       Ball4Number = Ball4N,
                                       Ball5Number = Ball5N,
                                       Ball6Number = Ball6N,

                                       MegaBall = MegaB,
                                       MegaBallColor = MegaBC,
                                       PowerBall = PowerB,
                                       EuroBall1 = EuroBall1,
                                       EuroBall2 = EuroBall2,
                                       PowerPlayNumber = PowerPlayN,

                                       HighlightColor = combination.Intersect(winningNumbersStrMega).Count().ToString() +
                                                        (combination.Intersect(winningNumbersStrMega).Count() - matchingLength > 0 ? "o" : ""),
                                   })).SingleOrDefault(combination => combination.AmountWon != null);
                    if (compare != null)
                    {
                        if (PoolNumbers.Contains("#"))
                        {
                            var poolArgs = PoolNumbers.Split('#');
                            if (poolArgs.Length > 1 && int.TryParse(poolArgs[1], out int pool))
                            {
                                OwnCombinationLineItem = new HistoryItem
                                {
                                    DrawDate = _DrawDate,
                                    AmountWon = amount.ToString(),
                                    Ball1Number = Ball1N,
                                    Ball2Number = Ball2N,
                                    Ball3Number = Ball3N,
                                    Ball4Number = Ball4N,
                                    Ball5Number = Ball5N,
                                    Ball6Number = Ball6N,

                                    MegaBall = MegaB,
                                    MegaBallColor = MegaBC,
                                    PowerBall = PowerB,
                                    EuroBall1 = EuroBall1,
                                    EuroBall2 = EuroBall2,
                                    PowerPlayNumber = PowerPlayN,

                                    HighlightColor = "4",
                                    PoolId  = _PoolIds[pool]
                                };

                                _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                            }
                        }
                    }
                    break;

                // Five hits set IsHit4 and show a summary with the 4-of-5-plus label.
                // strMatchedNumbers6 was declared in the previous case section; a variable
                // declared in one switch section is in scope for the whole switch block, and it is
                // assigned here before use.
                case 5: IsHit4 = true;
                    strMatchedNumbers6 = "Special Match: 4 of 5 plus the POWERBALL";

                    MatchingLineItem = new MatchingLineItem
                    {
                        Matched = strMatchedNumbers6,
                        AmountWon = "See Casher",

                        DrawDate = _DrawDate,
                        Ball1Number = Ball1N,
                        Ball2Number = Ball2N,
                        Ball3Number = Ball3N,
                        Ball4Number = Ball4N,
                        Ball5Number = Ball5N,
                        Ball6Number = Ball6N,

                        MegaBall = MegaB,
                        MegaBallColor = MegaBC,
                        PowerBall = PowerB,
                        EuroBall1 = EuroBall1,
                        EuroBall2 = EuroBall2,
                        PowerPlayNumber = PowerPlayN,
                    };

                    // The amount is looked up with the same label that the summary shows, at half
                    // the pool length.
                    amount = _GameRule.GetStringAmount(poolStringsStr.Length / 2, "4", strMatchedNumbers6);
                    //EURO game rule: only 4 white number matches can be configured
                    var compareEuro = (from combination in poolStringsStr.Chunk(poolStringsStr.Length / 2)
                                       where combination.Intersect(winningNumbersStrMega).Count() == 5
                                       let matchingLength = 4
                                       where (matchingLength > 1)
                                       select (new HistoryItem
                                       {
                                           DrawDate = _DrawDate,
                                           AmountWon = amount.ToString(),

                                           Ball1Number = Ball1N,
                                           Ball2Number = Ball2N,
                                           Ball3Number = Ball3N,
                                           Ball4Number = Ball4N,
                                           Ball5Number = Ball5N,
                                           Ball6Number = Ball6N,

                                           MegaBall = MegaB,
                                           MegaBallColor = MegaBC,
                                           PowerBall = PowerB,
                                           
                                           EuroBall1 = EuroBall1,
                                           EuroBall2 = EuroBall2,
                                           PowerPlayNumber = PowerPlayN,

                                           HighlightColor = "4",
                                           PoolId = "4",
                                       })).SingleOrDefault(combination => combination.AmountWon != null);
                    // The chunk query keeps a half-length chunk sharing exactly five values with
                    // the draw, and again throws if both chunks do. The own row uses the
                    // application pool id rather than a '#' index. Its highlight is "2" when
                    // Ball2N is not the empty string and "1" otherwise.
                    if (compareEuro != null)
                    {
                        OwnCombinationLineItem = new HistoryItem
                        {
                            DrawDate = _DrawDate,
                            AmountWon = amount.ToString(),

                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,

                            HighlightColor = compareEuro.Ball2Number != "" ? "2" : "1",
                            PoolId = ConfigureApplication.LotteryItemPoolId,
                        };
                        _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
                    }
                    break;

                default:
                    break;
            }

        }
        #endregion

        #region MatchingNumbers_CAFantasy5
        /// <summary>
        /// Scores a five-ball game by cutting PoolNumbers or PoolBalls into two-character pieces at
        /// fixed offsets chosen by the length of PoolBalls. It then counts how many of those pieces
        /// occur among the drawn values and turns the count, plus the first qualifying piece, into
        /// a summary and one own row.
        /// </summary>
        public void AddToMatchingNumbers_CAFantasy5(
            string ballNumber1,
            string ballNumber2,
            string ballNumber3,
            string ballNumber4,
            string ballNumber5)
        {
            ResetFlags();

            string matchedNumbers;

            string[] winningNumbersStr = new[] {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                ballNumber5
            };

            // Draw records for the current _DrawDate. Only whether any exist is used, to pick pool
            // id "6" over "5".
            var records =
                from record in DrawHistory.Draws
                where record.DrawDate == _DrawDate
                select new
                {
                    DrawDate = record.DrawDate,

                    Ball1Number = record.Ball1Number,
                    Ball2Number = record.Ball2Number,
                    Ball3Number = record.Ball3Number,
                    Ball4Number = record.Ball4Number,
                    Ball5Number = record.Ball5Number,
                    Ball6Number = string.Empty,

                    AmountWon = record.AmountWon,
                    MegaBall = record.MegaBall,
                    PowerBall = string.Empty,
                };
            var history = records.ToList();

            // Cut by the rule as in the other methods, but here only its half length is used, as
            // the ball count for the amount lookup.
            string[] poolStringsStr = Enumerable.Range(0, _GameRule.Length)
                .Select(index => _GameRule.GetBallSubstringAt(index, PoolNumbers))
                .ToArray();
            
            string[] poolStrings = null;
            // 0 when PoolNumbers is shorter than 31 characters, 1 otherwise. In the default length
            // case it chooses between five and ten pieces.
            int poolDataItems = PoolNumbers.Length < 31 ? 0 : 1;

            //the pick can be 3, 4 or 5 digits
            switch (PoolBalls.Length)
            {
                // PoolBalls of length 20 gives three pieces, taken from PoolNumbers at offsets 0,
                // 4 and 8.
                case 20://3 digit pick
                    poolStrings = new string[] {
                        PoolNumbers.Substring(0, 2), PoolNumbers.Substring(4, 2), PoolNumbers.Substring(8, 2),
                    };
                    break;
                // For lengths 28 and 29, when PoolBalls has a comma at index 8, seven pieces come
                // from PoolBalls at offsets 0, 3, 6, 9, 13, 16 and 19. Otherwise seven come from
                // PoolNumbers at offsets 0, 4, 8, 12, 18, 22 and 26. A string shorter than any
                // offset plus 2 makes Substring throw ArgumentOutOfRangeException.
                case 29:
                case 28://4 digit pick
                    //extra grouping commas removed for 4 & 5 digit picks
                    if (PoolBalls.Substring(8, 1) == ",")
                    {
                        poolStrings = new string[] {
                            PoolBalls.Substring(0, 2), PoolBalls.Substring(3, 2), PoolBalls.Substring(6, 2), PoolBalls.Substring(9, 2),
                            PoolBalls.Substring(13, 2), PoolBalls.Substring(16, 2), PoolBalls.Substring(19, 2)
                        };
                    }
                    else
                    {
                        poolStrings = new string[] {
                            PoolNumbers.Substring(0, 2), PoolNumbers.Substring(4, 2), PoolNumbers.Substring(8, 2), PoolNumbers.Substring(12, 2),
                            PoolNumbers.Substring(18, 2), PoolNumbers.Substring(22, 2), PoolNumbers.Substring(26, 2),
                        };
                    }
                    break;
                // Any other length gives five pieces for a short PoolNumbers and ten for a long
                // one. Pieces come from PoolBalls when index 8 is a comma, and otherwise from
                // PoolNumbers in steps of 4. PoolBalls needs at least nine characters here, or the
                // index-8 check throws.
                default:
                    if (poolDataItems == 0)
                    {//5 digit pick
                     //extra grouping commas removed for 4 & 5 digit picks
                        if (PoolBalls.Substring(8, 1) == ",")
                        {
                            poolStrings = new string[] {
                                PoolBalls.Substring(0, 2), PoolBalls.Substring(3, 2), PoolBalls.Substring(6, 2), PoolBalls.Substring(9, 2), PoolBalls.Substring(12, 2),
                            };
                        }
                        else
                        {
                            poolStrings = new string[] {
                                PoolNumbers.Substring(0, 2), PoolNumbers.Substring(4, 2), PoolNumbers.Substring(8, 2), PoolNumbers.Substring(12, 2), PoolNumbers.Substring(16, 2),
                            };
                        }
                    }
                    else
                    {
                        if (PoolBalls.Substring(8, 1) == ",")
                        {
                            poolStrings = new string[] {
                                PoolBalls.Substring(0, 2), PoolBalls.Substring(3, 2), PoolBalls.Substring(6, 2), PoolBalls.Substring(9, 2), PoolBalls.Substring(13, 2),
                                PoolBalls.Substring(16, 2), PoolBalls.Substring(19, 2), PoolBalls.Substring(22, 2), PoolBalls.Substring(25, 2),PoolBalls.Substring(28, 2),
                            };
                        }
                        else
                        {
                            poolStrings = new string[] {
                                PoolNumbers.Substring(0, 2), PoolNumbers.Substring(4, 2), PoolNumbers.Substring(8, 2), PoolNumbers.Substring(12, 2), PoolNumbers.Substring(16, 2),
                                PoolNumbers.Substring(20, 2), PoolNumbers.Substring(24, 2), PoolNumbers.Substring(28, 2),PoolNumbers.Substring(32, 2), PoolNumbers.Substring(36, 2),
                            };
                        }
                    }
                    break;
            }

            //the history records return the ballNumber pairs as a single string in the last 2 mod5 positions of 
            // the 5 ball result set.  This is code to split them into 6 ball set.
            string[] winningNumbersStrs = {
                ballNumber1,
                ballNumber2,
                ballNumber3,
                ballNumber4,
                ballNumber5,
                "0",
            };

            // Finds the first drawn value above 24. j ends at 6 when there is none, the trailing
            // "0" included. Convert.ToInt32 throws FormatException on a value that is not an
            // integer, such as an empty string.
            int j;
            for (j = 0; j < winningNumbersStrs.Length; j++)
            {
                if (Convert.ToInt32(winningNumbersStrs[j]) > 24)
                    break;
            }
            // When that value lies in the first five slots and the fifth value has two or more
            // characters, two things happen. The fifth value's second character takes slot j, and
            // the value that was at j moves to slot five; slot six returns to "0". Worked example:
            // "03" "30" "12" "08" "17" gives j = 1 and becomes "03" "7" "12" "08" "30" "0".
            if (j < 5 && winningNumbersStrs[4].Length > 1)
            {
                winningNumbersStrs[5] = winningNumbersStrs[4].Substring(1, 1);
                winningNumbersStrs[4] = winningNumbersStrs[4].Substring(0, 1);

                winningNumbersStrs[4] = winningNumbersStrs[j];
                winningNumbersStrs[j] = winningNumbersStrs[5];

                winningNumbersStrs[5] = "0";
            }

            // matchingLength counts distinct values shared by the whole drawn set and the whole
            // piece set, so it is the same for every piece, and rows exist only when it is 3 or
            // more. matchingHighlight is 1 when the piece itself is one of the five drawn balls as
            // passed in. With matchingLength 4, such a piece gets highlight "41" and any other
            // piece gets "40". Counts under 5 look up an amount; 5 or more give "0".
            // FirstOrDefault keeps the first piece whose amount is not null.
            HistoryItem compare = (from combination in poolStrings
                       let matchingLength = winningNumbersStrs.Intersect(poolStrings).Count()
                       where (matchingLength >= 3)
                       let matchingHighlight = new[] { combination }.Intersect(winningNumbersStr).Count()
                       select (new HistoryItem
                       {
                           DrawDate = _DrawDate,
                           AmountWon = (matchingLength < 5 ? _GameRule.GetStringAmount(poolStringsStr.Length / 2, matchingLength.ToString(), null) : "0"),
                           Ball1Number = Ball1N,
                           Ball2Number = Ball2N,
                           Ball3Number = Ball3N,
                           Ball4Number = Ball4N,
                           Ball5Number = Ball5N,
                           Ball6Number = Ball6N,

                           MegaBall = MegaB,
                           MegaBallColor = MegaBC,
                           PowerBall = PowerB,
                           EuroBall1 = EuroBall1,
                           EuroBall2 = EuroBall2,
                           PowerPlayNumber = PowerPlayN,

                           //if there are 2 matching numbers and 
                           //there's also a Highlight color cooresponding to the  
                           //number of matching Powerpayday numbers, then it highlights both
                           HighlightColor = matchingHighlight == matchingLength ? //5
                           matchingHighlight.ToString() : matchingLength.ToString() + matchingHighlight.ToString(),//42,5o
                           PoolId = matchingLength == 5 ? "7" //7 Numbers Match
                           : (history.Count > 0 ? "6" : "5"),//Draws only happen every other night
                       })).FirstOrDefault(combination => combination.AmountWon != null);

            // The chosen piece's pool id is "7" when five values are shared; otherwise it is "6"
            // if draw records exist for the date and "5" if not. The highlight picks the summary
            // label. "42" and "40" get the power-play label, and other two-character codes
            // starting with '4' get the four-numbers label. Anything else gets the five-numbers
            // label when it starts with '5', and the power-play label otherwise.
            if (compare != null)
            {
                switch (compare.HighlightColor)
                {
                    case "5_":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "5 Numbers Match",
                            AmountWon = compare.AmountWon,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        matchedNumbers = "5";
                        break;
                    case "4_":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "4 Numbers Match",
                            AmountWon = compare.AmountWon,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        matchedNumbers = "4";
                        break;
                    case "42":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "4 and the POWERPLAY",
                            AmountWon = compare.AmountWon,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                            Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        matchedNumbers = "42";
                        break;
                    case "40":
                        MatchingLineItem = new MatchingLineItem
                        {
                            Matched = "4 and the POWERPLAY",
                            AmountWon = compare.AmountWon,

                            DrawDate = _DrawDate,
                            Ball1Number = Ball1N,
                            Ball2Number = Ball2N,
                            Ball3Number = Ball3N,
                            Ball4Number = Ball4N,
                            Ball5Number = Ball5N,
                             Ball6Number = Ball6N,

                            MegaBall = MegaB,
                            MegaBallColor = MegaBC,
                            PowerBall = PowerB,
                            EuroBall1 = EuroBall1,
                            EuroBall2 = EuroBall2,
                            PowerPlayNumber = PowerPlayN,
                        };
                        matchedNumbers = "40";
                        break;
                    default:
                        
                        if (compare.HighlightColor.Length == 2 && compare.HighlightColor[0] == '4')
                        {
                            MatchingLineItem = new MatchingLineItem
                            {
                                Matched = "4 Numbers Match",
                                AmountWon = compare.AmountWon,

                                DrawDate = _DrawDate,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                Ball6Number = Ball6N,

                                MegaBall = MegaB,
                                MegaBallColor = MegaBC,
                                PowerBall = PowerB,
                                EuroBall1 = EuroBall1,
                                EuroBall2 = EuroBall2,
                                PowerPlayNumber = PowerPlayN,

                            };
                        }
                        else
                        {
                            MatchingLineItem = new MatchingLineItem
                            {
                                Matched = ((compare.HighlightColor[0] == '5') ? "5 Numbers Match" : "4 and the POWERPLAY"),
                                AmountWon = compare.AmountWon,

                                DrawDate = _DrawDate,
                                Ball1Number = Ball1N,
                                Ball2Number = Ball2N,
                                Ball3Number = Ball3N,
                                Ball4Number = Ball4N,
                                Ball5Number = Ball5N,
                                Ball6Number = Ball6N,

                                MegaBall = MegaB,
                                MegaBallColor = MegaBC,
                                PowerBall = PowerB,
                                EuroBall1 = EuroBall1,
                                EuroBall2 = EuroBall2,
                                PowerPlayNumber = PowerPlayN,
                            };
                        }
                        // The own row's highlight in this last branch is "05" or "04", chosen by
                        // the highlight's first character.
                        matchedNumbers = ((compare.HighlightColor[0] == '5') ? "05" : "04");
                        break;
                }

                // One own row is added per successful check. It keeps pool id "6" or "7" from the
                // chosen piece and uses "5" otherwise.
                OwnCombinationLineItem = new HistoryItem
                {
                    DrawDate = _DrawDate,
                    AmountWon = compare.AmountWon,
                    Ball1Number = Ball1N,
                    Ball2Number = Ball2N,
                    Ball3Number = Ball3N,
                    Ball4Number = Ball4N,
                    Ball5Number = Ball5N,
                    Ball6Number = Ball6N,

                    MegaBall = MegaB,
                    MegaBallColor = MegaBC,
                    PowerBall = PowerB,
                    EuroBall1 = EuroBall1,
                    EuroBall2 = EuroBall2,
                    PowerPlayNumber = PowerPlayN,

                    HighlightColor = matchedNumbers,
                    PoolId = (compare.PoolId.Equals("6") ||
                                compare.PoolId.Equals("7") ? 
                                    compare.PoolId : "5"), //Draws only happen every other night
                };
                _MatchingNumbersLineItemBag.Add(_OwnCombinationLineItem);
            }
        }

        #endregion
    }

}
