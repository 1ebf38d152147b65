/*
 * Describes one lottery game for the app's screens: its name and type number, ball ranges, which
 * balls it uses, colours, jackpot text, latest result and pick rules. Every member is a plain
 * auto-property or a read-only alias, so nothing here validates values or raises change
 * notifications. Whoever builds the object must fill it, and screens showing it must refresh
 * themselves after later edits. The aliases all read GameType or GameName, so setting those two
 * changes every alternative name at once, and MegaBallIsUsed follows HasMegaBall1.
 */
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// Validation of mega balls and all ball numbers are handled in view, through behaviors
    /// </summary>
    public class GameInfo
    {
        #region Properties

        public string GameName { get; set; }

        public int GameType { get; set; }

        public int MainBallMin { get; set; }

        public int MainBallMax { get; set; } 

        public string Forground { get; set; } 

        public string Background { get; set; }

        /// <summary>
        /// The result is a full HistoryItem, so it carries its own ball strings and validation; it
        /// stays null until assigned.
        /// </summary>
        public HistoryItem Result { get; set; }

        public string Jackpot { get; set; }

        public string JackpotCaption { get; set; }
        public bool IsShowJackpot { get; set; }

        public bool HasMegaBall1 { get; set; }

        public bool HasMegaBall2 { get; set; }

        public bool HasBallNumber5 { get; set; }

        public bool HasBallNumber6 { get; set; }

        public bool HasPowerplay { get; set; }

        /// <summary>
        /// Colours use the Xamarin.Forms Color type, which is why the file imports that namespace,
        /// while Forground and Background above are kept as strings.
        /// </summary>
        public Color MegaBallColor { get; set; }

        public Color MainBallColor { get; set; }

        public string GameRuleText { get; set; }

        public string MegaBallEntryCaption { get; set; }

        public Color MegaPlaceHolderColor { get; set; }

        public int TicketLength { get; set; }

        public int TotalBallCount { get; set; }

        public bool HasStatistics { get; set; }

        public bool HasBonusBall { get; set; }

        public bool IsFeatureWithinGame { get; set; }

        public bool NeedsNotifications { get; set; }
        public int Sequence { get; set; }
        public bool IsDailyDerby { get; set; }
        public bool IsOtherGame { get; set; }
        public bool IsCustomGame { get; set; }
        public bool HasCustomQuickPickRange { get; set; }
        public string DefaultCustomRange { get; set; }
        public bool IsActive { get; set; }
        public bool NeedsPreview { get; set; }
        public bool CustomGameIsCorrupted { get; set; }
        public int CustomGameType { get; set; }

        /// <summary>
        /// Set in view model
        /// </summary>
        public string MegaBallName { get; set; }

        public int MinimumNumberOfBallsPerSpin { get; set; }

        public int MaximumNumberOfBallsPerSpin { get; set; }

        public int GameMode { get; set; }

        public int TotalLines { get; set; }

        public int Counter { get; set; }

        public int Limit { get; set; }

        public bool Upcoming { get; set; }

        public int LocationSort { get; set; }

        public string LocalName { get; set; }

        public GameResultsType ResultsType { get; set; }

        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// These four read-only names all return GameType, so they can't be set and never disagree
        /// with it; e.g. GameType 3 makes GameID, GameId, GameTypeId and LotteryGameID all 3.
        /// </summary>
        public int GameID => GameType;

        public int GameId => GameType;

        public int GameTypeId => GameType;

        public int LotteryGameID => GameType;

        public string GameTypeName => GameName;

        public string LotteryGameName => GameName;

        public bool MegaBallIsUsed => HasMegaBall1;

        #endregion

        #region Pick rules

        /// <summary>The rule of each main ball number, and of each mega ball number</summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, RuleNotation>> MainBallRuleNotationList { get; set; }

        /// <summary>
        /// Neither rule list nor PurchaseDaysRuleList has an initializer, so each is null until
        /// assigned and callers must check before iterating.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, RuleNotation>> MegaBallRuleNotationList { get; set; }

        /// <summary>The game's rule for each day of the week (see DayOfWeek.GetScrubberDate)</summary>
        public System.Collections.Generic.List<GameRule> PurchaseDaysRuleList { get; set; }

        #endregion
        /// <summary>The app (of the Lottery Box family) that offers the game; an app message names its game by AppID and GameID</summary>
        public int AppID { get; set; }
    }
}
